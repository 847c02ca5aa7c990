using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void Mainmenu_RocksItsTitleAndButtonsLoadsTheNextLevelAndOpensLinks()
    {
        Transform text = Make("text").transform, policy = Make("privacypolicybutton").transform, more = Make("moregamesbutton").transform;
        GameObject menu = Make("menu");
        menu.AddComponent<Mainmenu>();
        // Run advances time by the given seconds, so the angles are sampled at 0.26 s and then at
        // 2.51 s in all.
        PlayerLoop.Run(0.26f);
        Assert.Equal(1, text.eulerAngles.z, 1);
        Assert.Equal(1, policy.eulerAngles.z, 1);
        PlayerLoop.Run(2.25f);
        Assert.Equal(6, text.eulerAngles.z, 1);
        Assert.Equal(2, more.eulerAngles.z, 1);

        // The load after Next is delayed: the level is still 0 at 0.28 s and is 1 by 0.32 s, so it
        // must land in that window.
        menu.SendMessage("Next");
        PlayerLoop.Run(0.28f);
        Assert.Equal(0, Application.loadedLevel);
        PlayerLoop.Run(0.04f);
        Assert.Equal(1, Application.loadedLevel);

        // A fresh Mainmenu with no Links_Fun in the scene opens the same pair of links that
        // Links_Fun fills for Usa_Gamers_hub.
        menu = Make("menu");
        menu.AddComponent<Mainmenu>();
        menu.SendMessage("More");
        menu.SendMessage("Privacy");
        Assert.Equal(new[] { "https://play.google.com/store/apps/dev?id=4000000000000000004", "http://publisher-d.example/privacy-policy.html" }, PlayerLoop.openedURLs);
    }

    [Fact]
    public void MainMenu_OpensTheAccountsLinksAndLoadsTheNextLevelAtOnce()
    {
        // MainMenu takes its links from the Links_Fun account, and the Step lets Start fill them
        // before More is sent.
        Add<Links_Fun>("links").currentAccount = Links_Fun.SelectAccount.PelroZo_Games;
        GameObject menu = Make("menu");
        menu.AddComponent<MainMenu>();
        PlayerLoop.Step();
        menu.SendMessage("More");
        menu.SendMessage("Policy");
        Assert.Equal(new[] { "https://play.google.com/store/apps/dev?id=2000000000000000002", "http://publisher-b.example/privacy-policy.html" }, PlayerLoop.openedURLs);
        // Unlike Mainmenu, a single step after Next is enough for the level to change.
        menu.SendMessage("Next");
        PlayerLoop.Step();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void Links_Fun_StartFillsTheLinksOfTheAccount()
    {
        Links_Fun links = Add<Links_Fun>("links");
        links.currentAccount = Links_Fun.SelectAccount.Usa_Gamers_hub;
        PlayerLoop.Step();
        Assert.Equal("https://play.google.com/store/apps/dev?id=4000000000000000004", links.more);
        Assert.Equal("http://publisher-d.example/privacy-policy.html", links.privacy);
        Assert.Equal("https://www.facebook.com/publisher-d/", links.facebook);
    }

    [Fact]
    public void Links_Fun_AccountsWithoutLinksKeepWhatTheFieldsHeld()
    {
        Links_Fun links = Add<Links_Fun>("links");
        // For these two accounts, account_links leaves the fields as they were, so the marker
        // value must survive each call.
        foreach (Links_Fun.SelectAccount account in new[] { Links_Fun.SelectAccount.DravoDex, Links_Fun.SelectAccount.SyraVio })
        {
            links.currentAccount = account;
            links.more = links.privacy = links.facebook = "kept";
            links.account_links();
            Assert.Equal(new[] { "kept", "kept", "kept" }, new[] { links.more, links.privacy, links.facebook });
        }
    }

    [Fact]
    public void BgSoundScript_PlaysTheIdleTrackAndSurvivesLevelLoads()
    {
        GameObject music = Make("music");
        AudioSource bg = Make("s_bg", 0, 0, music.transform).AddComponent<AudioSource>();
        AudioSource bg2 = Make("s_bg2", 0, 0, music.transform).AddComponent<AudioSource>();
        bg2.Play();
        // BgSoundScript is added after bg2 has started, so the step checks that it switches
        // playback over to s_bg.
        music.AddComponent<BgSoundScript>();
        PlayerLoop.Step();
        Assert.True(bg.isPlaying);
        Assert.False(bg2.isPlaying);

        // The first music object must outlive the load, and a second BgSoundScript then reverses
        // which source plays.
        Application.LoadLevel(2);
        PlayerLoop.Step();
        Assert.Same(music, GameObject.Find("music"));
        Add<BgSoundScript>("music again");
        PlayerLoop.Step();
        Assert.False(bg.isPlaying);
        Assert.True(bg2.isPlaying);
    }

    [Fact]
    public void AdsTestPackage_OpensDmadsLinksAndShowsItsAds()
    {
        GameObject ads = Make("ads");
        ads.AddComponent<AdsTestPackage>();
        ads.SendMessage("RateUS");
        ads.SendMessage("MoreFun");
        Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=com.examplestudio.milkshakemaker", "https://play.google.com/store/apps/developer?id=Example+Studio" }, PlayerLoop.openedURLs);
        // Banner commands set and clear the shared DMAD instance's flag, and showAds asks for an
        // interstitial named Ads.
        ads.SendMessage("BannerShow");
        Assert.True(DMAD.Instance.bannerShown);
        ads.SendMessage("BannerHide");
        Assert.False(DMAD.Instance.bannerShown);
        ads.SendMessage("showAds");
        Assert.Equal("Ads", DMAD.Instance.lastInterstitial);
    }

    [Fact]
    public void PauseMenu_EachClickRunsItsAction()
    {
        // Starting at level 3 makes the load of level 2 by back show up in loadedLevel.
        PlayerLoop.Reset(3);
        // Kept across the loads that home, restart and back make.
        GameObject ui = Make("ui");
        Object.DontDestroyOnLoad(ui);
        Make("links", 0, 0, ui.transform).AddComponent<Links_Fun>();
        GameObject panel = Make("panel", 0, 0, ui.transform);
        Make("menu", 0, 0, ui.transform).AddComponent<Pause_Menu_New>().panel = panel;
        string[] buttons = { "PauseBtn", "close", "home", "restart", "back", "rate", "fb" };
        for (int i = 0; i < buttons.Length; i++)
        {
            // The buttons sit two units apart on x, from -6 for PauseBtn to 6 for fb, so each
            // press lands on one collider; close is parented to the panel.
            GameObject button = Make(buttons[i], i * 2 - 6, 3, buttons[i] == "close" ? panel.transform : ui.transform);
            button.AddComponent<BoxCollider>();
            button.AddComponent<Pause_Menu_Get_Name>();
        }
        panel.SetActive(false);
        PlayerLoop.Step();
        // Each click presses and releases at the named object's position; Find only returns active
        // objects, so close can be found only while the panel shows.
        System.Action<string> click = name =>
        {
            PlayerLoop.Press(GameObject.Find(name).transform.position);
            PlayerLoop.Release();
        };

        click("PauseBtn");
        Assert.Same(panel, GameObject.Find("panel"));
        Assert.Equal(0, Time.timeScale);
        click("close");
        // Find returns null once the panel is inactive, so this checks that close hid it.
        Assert.Null(GameObject.Find("panel"));
        Assert.Equal(1, Time.timeScale);
        click("back");
        Assert.Equal(2, Application.loadedLevel);
        // This object is not kept across loads, so its absence after restart shows that level 2
        // was reloaded rather than left as it was.
        Make("left behind");
        click("PauseBtn");
        click("restart");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Null(GameObject.Find("left behind"));
        // Restart is clicked while paused, so the time scale must come back to 1.
        Assert.Equal(1, Time.timeScale);
        click("home");
        Assert.Equal(0, Application.loadedLevel);
        click("rate");
        click("fb");
        Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=com.examplestudio.milkshakemaker", "https://web.facebook.com/publisher-a/?ref=bookmarks" }, PlayerLoop.openedURLs);
    }

    [Fact]
    public void SceneOneToFour_EscapeLoadsThePreviousLevel()
    {
        Back<SceneOne>();
        Back<SceneTwo>();
        Back<SceneThree>();
        Back<SceneFour>();
    }

    /// <summary>
    /// Each call starts at level 4, checks that Escape loads level 3, then checks that a second
    /// instance does not go further back.
    /// </summary>
    static void Back<T>() where T : MonoBehaviour
    {
        PlayerLoop.Reset(4);
        Add<T>("scene");
        PlayerLoop.Step();
        Assert.Equal(4, Application.loadedLevel);
        // The Step after KeyDown runs the script's update with Escape down.
        PlayerLoop.KeyDown(KeyCode.Escape);
        PlayerLoop.Step();
        Assert.Equal(3, Application.loadedLevel);
        // The previous level's scene comes in while Escape is still held: it goes back no further.
        Add<T>("scene");
        PlayerLoop.Step();
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void Purchases_OnlyTheListedSkuIsValidAndCompletedOnesAreFinished()
    {
        GoogleMobileAdsDemoHandler handler = new GoogleMobileAdsDemoHandler();
        // The purchased test SKU passes and the canceled one is rejected.
        Assert.True(handler.IsValidPurchase("android.test.purchased"));
        Assert.False(handler.IsValidPurchase("android.test.canceled"));
        InAppPurchaseResult result = new InAppPurchaseResult();
        // Processing a completed purchase must mark the result as finished.
        handler.ProcessCompletedInAppPurchase(result);
        Assert.True(result.finished);
    }
}
