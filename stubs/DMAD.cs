// Stand-in for the DMAD ad manager: builds the store links from the app's identifier and company,
// and records the banner and interstitials it is asked for. No ad network is reached.
using UnityEngine;

public class DMAD
{
    static DMAD instance;

    public bool bannerShown;
    public string lastInterstitial;

    public static DMAD Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new DMAD();
            }
            return instance;
        }
    }

    public string ShowRateUs()
    {
        return "https://play.google.com/store/apps/details?id=" + Application.identifier;
    }

    public string ShowMoreFun()
    {
        return "https://play.google.com/store/apps/developer?id=" + Application.companyName.Replace(' ', '+');
    }

    public void ShowBanner()
    {
        bannerShown = true;
    }

    public void HideBanner()
    {
        bannerShown = false;
    }

    public void ShowInterstitial(string name)
    {
        Debug.Log("Interstitial " + name);
        lastInterstitial = name;
    }
}
