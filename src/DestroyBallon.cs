/*
 * Pops a balloon when a click lands on its own collider. Each balloon runs this check itself and
 * plays a particle burst and a pop sound. A gift balloon also sends a copy of its gift sprite
 * flying to the score and adds a point to SceneFive's counter, capped at 25.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class DestroyBallon : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        InvokeRepeating("checkBalloonPosition", 1.0f, 1.0f);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // A zero-length ray returns the collider under the click point, and comparing its
            // object with this one lets only the clicked balloon react.
            RaycastHit2D hit = Physics2D.Raycast(pos, Vector2.zero);
            if (hit.collider != null && hit.collider.gameObject == gameObject)
            {
                Debug.Log(hit.collider.name);
                if (gameObject.transform.tag == "balloon")
                {
                    print("gift");
                    GameObject.Find("balloonParticle").transform.position = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y + 0.5f);
                    GameObject.Find("balloonParticle").GetComponent<ParticleSystem>().Play();
                    // The copy takes the sprite name of child 2, which SceneFive.Spawning set by
                    // sprite id, so the flying item matches the balloon's gift.
                    GameObject temp = Instantiate(GameObject.Find("gift_new"), new Vector2(gameObject.transform.position.x,gameObject.transform.position.y+0.5f),Quaternion.identity);
                    temp.transform.GetComponent<tk2dSprite>().SetSprite(gameObject.transform.GetChild(2).GetComponent<tk2dSprite>().CurrentSprite.name);
                    print(gameObject.transform.GetChild(2).GetComponent<tk2dSprite>().CurrentSprite.name);

                    temp.transform.DOMove(GameObject.Find("score").transform.position,0.5f,false);
                    temp.transform.DOScale(Vector2.zero, 0.5f);
                    Destroy(gameObject);
                    // The score only rises below 25 and is clamped back to 25 if it went higher:
                    // at 24 a pop gives 25, and later pops leave it at 25.
                    if (FindObjectOfType<SceneFive>().ScoreCounter < 25)
                    {
                        FindObjectOfType<SceneFive>().ScoreCounter += 1;
                    }
                    if (FindObjectOfType<SceneFive>().ScoreCounter > 25)
                    {
                        FindObjectOfType<SceneFive>().ScoreCounter = 25;
                    }
                    GameObject.Find("s_pop").GetComponent<AudioSource>().Play();
                }
                if (hit.collider.tag == "empty")
                {
                    print("empty");
                    GameObject.Find("balloonParticle").transform.position = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y+0.5f);
                    GameObject.Find("balloonParticle").GetComponent<ParticleSystem>().Play();
                    Destroy(gameObject);
                    GameObject.Find("s_pop").GetComponent<AudioSource>().Play();
                }
            }
        }
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(1f);
    }

    private void checkBalloonPosition()
    {
    }
}
