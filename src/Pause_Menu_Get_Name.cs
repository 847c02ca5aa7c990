/*
 * Turns a click on a pause-menu object into a call on the scene's Pause_Menu_New, choosing the
 * call by the clicked object's name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Pause_Menu_Get_Name : MonoBehaviour {

    /// <summary>
    /// Hides the inherited name property. It is refreshed from gameObject.name on each click.
    /// </summary>
    [HideInInspector]
    public string name;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Unity sends OnMouseDown only to objects with a collider. The names are distinct, so at most
    /// one call runs, and an unmatched name does nothing.
    /// </summary>
    void OnMouseDown()
    {
        name = gameObject.name;
        if (name == "PauseBtn")
        {
            FindObjectOfType<Pause_Menu_New>().pause();
        }
        if (name == "close")
        {
            FindObjectOfType<Pause_Menu_New>().close();
        }
        if (name == "home")
        {
            FindObjectOfType<Pause_Menu_New>().home();
        }
        if (name == "restart")
        {
            FindObjectOfType<Pause_Menu_New>().restart();
        }
        if (name == "back")
        {
            FindObjectOfType<Pause_Menu_New>().back();
        }
        if (name == "rate")
        {
            FindObjectOfType<Pause_Menu_New>().rate();
        }
        if (name == "fb")
        {
            FindObjectOfType<Pause_Menu_New>().facebook();
        }
    }
}
