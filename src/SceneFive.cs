/*
 * Runs a timed balloon-popping round: after an intro panel, a balloon spawns each second for 60
 * spawns, and gift pops raise ScoreCounter through DestroyBallon. Update redraws the score and
 * shows the final panel once the score reaches 25 or the time runs out.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System;

public class SceneFive : MonoBehaviour
{
    public GameObject[] Balloons;
    /// <summary>
    /// Both name arrays are indexed by the same color value, so the entries at a given position
    /// must describe the same color.
    /// </summary>
    string[] balloonNameUpper = { "red_u", "purple_u", "pink_u", "green_u"
                                };
    string[] balloonName = { "red_b","purple_b","pink_b", "green_b"
                        };
    /// <summary>
    /// Counts down once per spawn, not per second of play; with the first spawn at 5 seconds and
    /// one each second after, it reaches 0 about 64 seconds after Start.
    /// </summary>
    int TimeCounter = 60;
    public int ScoreCounter;
    /// <summary>
    /// Set once the final panel has been sent in, so its tweens start only once.
    /// </summary>
    bool FinalShown;
    // Use this for initialization
    void Start()
    {  
        
        InvokeRepeating("Spawning", 5f, 1f);
        StartCoroutine(ShowIntro());
    }

    /// <summary>
    /// Bounces the intro panel to the center, shrinks it away after three seconds, then one second
    /// later slides the pause menu to x -4.2.
    /// </summary>
    IEnumerator ShowIntro()
    {
        iTween.MoveTo(GameObject.Find("D_intro"), iTween.Hash("x", 0f, "y", 0f, "easetype", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(3f);
        GameObject.Find("D_intro").transform.DOScale(Vector2.zero, 0.5f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(1f);
        GameObject.Find("Paused_Menu").transform.DOMoveX(-4.2f, 0.5f, false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(1);
        }

        GameObject.Find("score").transform.GetComponent<tk2dTextMesh>().text = ScoreCounter + "/25";
        // At time-out, CancelInvoke stops Spawning; when the score is short of 25, the final panel
        // also shrinks away its child 4.
        if (TimeCounter == 0)
        {
            if (ScoreCounter < 25 && !FinalShown)
            {
                FinalShown = true;

                GameObject.Find("D_final").transform.DOMove(Vector2.zero, 1f, false);
                GameObject.Find("D_final").transform.GetChild(4).transform.DOScale(Vector2.zero, 0.1f);
                GameObject.Find("Paused_Menu").transform.DOMoveX(-6f, 0.5f, false);
            }

            CancelInvoke();
        }

        // Reaching 25 stops spawning and shows the same panel with child 4 left in place;
        // FinalShown keeps either branch from starting the tweens again.
        if (ScoreCounter >= 25 && !FinalShown)
        {
            FinalShown = true;
            CancelInvoke();
            GameObject.Find("D_final").transform.DOMove(Vector2.zero, 1f, false);
            GameObject.Find("Paused_Menu").transform.DOMoveX(-6f, 0.5f, false);
        }
    }



    void Spawning()
    {

        // Integer Range excludes the maximum: prefab is 0 or 1, color is 0 to 3, and the gift id
        // is 0 to 15.
        int prefab = UnityEngine.Random.Range(0, 2);
        int color = UnityEngine.Random.Range(0, 4);

        // The remap turns 4 into 3, 9 into 8 and 15 into 14, so none of those three ids reaches a
        // balloon.
        GameManager.Instance.giftId = UnityEngine.Random.Range(0, 16);

        if (GameManager.Instance.giftId == 4 || GameManager.Instance.giftId == 9 || GameManager.Instance.giftId == 15 || GameManager.Instance.giftId == 16)
        {
            if (GameManager.Instance.giftId == 15)
            {
                GameManager.Instance.giftId = 14;
            }
            else if (GameManager.Instance.giftId == 16)
            {
                GameManager.Instance.giftId = 17;
            }
            else
            {
                GameManager.Instance.giftId -= 1;
            }
        }
        // Integer Range gives an x from -4 to 3, and each balloon starts at y -5.
        GameObject instance = Instantiate(Balloons[prefab], new Vector2(UnityEngine.Random.Range(-4, 4), -5), Quaternion.identity);

        // Only prefab 0 gets the gift id on child 2.
        if (prefab == 0)
        {
            instance.transform.GetChild(2).GetComponent<tk2dSprite>().spriteId = GameManager.Instance.giftId;
        }

        // The same color paints both halves, so the upper and lower parts always match.
        instance.transform.GetChild(1).GetComponent<tk2dSprite>().SetSprite(balloonName[color]);

        instance.transform.GetChild(0).GetComponent<tk2dSprite>().SetSprite(balloonNameUpper[color]);

        instance.transform.parent = GameObject.Find("parent").transform;
        TimeCounter -= 1;
        GameObject.Find("time").transform.GetComponent<tk2dTextMesh>().text = TimeCounter + "";
    }

    void pop()
    {
        print("PPOP");
    }

    void home()
    {
        Application.LoadLevel(0);
    }
    void next()
    {
        Application.LoadLevel(1);
    }
    void restart()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
    void rate()
    {
        print("rateus ");
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.santagift");
    }
    void more()
    {
        print("moregames");
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

}
