using UnityEngine;

public class SceneThree : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
     
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // When Escape is pressed, loads the previous scene in build order.
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }
}
