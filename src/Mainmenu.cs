/*
 * Animates the main menu items on load and has handlers that load the next scene or open the store
 * and privacy pages.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Mainmenu : MonoBehaviour  {

	// Use this for initialization
	void Start () {
		   
        // Pingpong makes each rotation swing back and forth without end. The text swings to 8
        // degrees over 2 s, and the two buttons swing to 2 degrees over 0.5 s.
        iTween.RotateTo(GameObject.Find("text"), iTween.Hash("z", 8f, "time", 2f, "looptype", "pingpong","easetype", iTween.EaseType.linear));
        iTween.RotateTo(GameObject.Find("privacypolicybutton"), iTween.Hash("z", 2f, "time", 0.5f, "looptype", "pingpong", "easetype", iTween.EaseType.linear));
        iTween.RotateTo(GameObject.Find("moregamesbutton"), iTween.Hash("z", 2f, "time", 0.5f, "looptype", "pingpong", "easetype", iTween.EaseType.linear));
	}

    void Next()
    {
        // Invoke finds Next1 by name and runs it after 0.3 s.
        Invoke("Next1", 0.3f);
    }

    void Next1()
    {
        // Loads the scene at the next build index after the current one.
        Application.LoadLevel(Application.loadedLevel + 1);
    }
    
	// Update is called once per frame
	void Update () {
		
	}

    void More()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=4000000000000000004");
    }

    void Privacy()
    {
        Application.OpenURL("http://publisher-d.example/privacy-policy.html");
    }
}
