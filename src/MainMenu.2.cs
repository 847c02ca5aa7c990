using UnityEngine;

public class MainMenu : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    void Policy()
    {
        Application.OpenURL(FindObjectOfType<Links_Fun>().privacy);
    }


    void More()
    {
        Application.OpenURL(FindObjectOfType<Links_Fun>().more);
    }
    void Next()
    {
        // Advances to the next scene in build order.
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
