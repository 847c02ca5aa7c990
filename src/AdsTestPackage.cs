/*
 * Button handlers that forward to the DMAD singleton. They open the rate and more-fun URLs it
 * returns, show or hide the banner, and show an interstitial tagged "Ads".
 */
using UnityEngine;

public class AdsTestPackage : MonoBehaviour {

    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void RateUS()
    {
        Application.OpenURL(DMAD.Instance.ShowRateUs());
    }

    public void MoreFun()
    {
        Application.OpenURL(DMAD.Instance.ShowMoreFun());
    }

    public void BannerShow()
    {
        DMAD.Instance.ShowBanner();
    }
    public void BannerHide()
    {
        DMAD.Instance.HideBanner();
    }

    public void showAds()
    {
        DMAD.Instance.ShowInterstitial("Ads");
    }


}
