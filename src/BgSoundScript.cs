/*
 * Keeps this object alive across scene loads; when Start runs, it starts s_bg and stops s_bg2 if
 * s_bg is silent, or switches to s_bg2 if s_bg is already playing and s_bg2 is silent.
 */
using UnityEngine;

public class BgSoundScript : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
        if (!GameObject.Find("s_bg").GetComponent<AudioSource>().isPlaying)
        {
            GameObject.Find("s_bg").GetComponent<AudioSource>().Play();
            GameObject.Find("s_bg2").GetComponent<AudioSource>().Stop();
        }
        else if (!GameObject.Find("s_bg2").GetComponent<AudioSource>().isPlaying)
        {
            GameObject.Find("s_bg2").GetComponent<AudioSource>().Play();
            GameObject.Find("s_bg").GetComponent<AudioSource>().Stop();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
