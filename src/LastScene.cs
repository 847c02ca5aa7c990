/*
 * Runs the drinking screen. Start gathers the chosen cream, the decorations and the juice under
 * Drinking_Object, and holding a tap slides that object down while a sound plays. The home and
 * replay buttons show an interstitial ad before leaving.
 */
using UnityEngine;
public class LastScene : MonoBehaviour
{
    public GameObject Drinking_Object;
    // Use this for initialization
    void Start()
    {
        // GameManager.cream picks which child of Creams was chosen, so it must be below Creams'
        // child count.
        GameObject.Find("Creams").transform.GetChild(GameManager.Instance.cream).gameObject.transform.parent = Drinking_Object.transform;
        GameObject.Find("stra").transform.parent = null;
        GameObject.Find("Decorates").transform.parent = Drinking_Object.transform;
       GameObject.Find("juice").transform.parent = Drinking_Object.transform;

    }
    void home()
    {
        DMAD.Instance.ShowInterstitial("ads");
        // Next1 runs 0.3 seconds later; it destroys the named objects and loads the scene eight
        // places earlier in build order, while Next2 goes seven back.
        Invoke("Next1", 0.3f);
    }
    void Next1()
    {
        Destroy(GameObject.Find("Decorates"));
        Destroy(GameObject.Find("Creams"));
        Destroy(GameObject.Find("Glasses"));
        Destroy(GameObject.Find("stra"));
        Application.LoadLevel(Application.loadedLevel - 8);
    }
    void replay()
    {
        DMAD.Instance.ShowInterstitial("ads");
        Invoke("Next2", 0.3f);
    }
    void Next2()
    {
        Destroy(GameObject.Find("Decorates"));
        Destroy(GameObject.Find("Creams"));
        Destroy(GameObject.Find("Glasses"));
        Destroy(GameObject.Find("stra"));
        Application.LoadLevel(Application.loadedLevel - 7);
    }
    void rate()
    {
        Debug.Log("Rate Anything");
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.milkshakemaker");
    }
    void Tap_Up()
    {
        iTween.Stop(Drinking_Object);
        GameObject.Find("Taptodrink").GetComponent<AudioSource>().Stop();

    }
    void Tap_Down()
    {
        // Moves toward y -10 at constant speed 1 until Tap_Up stops the tween, so releasing early
        // leaves the drink partly lowered.
        iTween.MoveTo(Drinking_Object, iTween.Hash("y", -10f, "easeType", iTween.EaseType.linear, "speed", 1f));
        GameObject.Find("Taptodrink").GetComponent<AudioSource>().Play();

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel(0);
        }
    }
}
