using UnityEngine;

/// <summary>
/// The pause menu's actions; Pause_Menu_Get_Name calls them by the clicked object's name.
/// </summary>
public class Pause_Menu_New : MonoBehaviour {

    public GameObject panel;

    public void pause()
    {
        panel.SetActive(true);
        // Game time stops while the panel shows.
        Time.timeScale = 0;
    }
    public void close()
    {
        panel.SetActive(false);
        Time.timeScale = 1;
    }
    public void home()
    {
        Time.timeScale = 1;
        Application.LoadLevel(0);
    }
    public void restart()
    {
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }
    public void back()
    {
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel - 1);
    }
    public void rate()
    {
        Application.OpenURL(DMAD.Instance.ShowRateUs());
    }
    public void facebook()
    {
        Application.OpenURL(FindObjectOfType<Links_Fun>().facebook);
    }
}
