/*
 * Maps the chosen account to three link strings: a store page, a privacy page and a social page.
 * They are held in public fields for other code to read. Start fills them once from the
 * inspector-set currentAccount, and calling account_links again after changing the account
 * refreshes them.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Links_Fun : MonoBehaviour {

    /// <summary>
    /// Hidden in the inspector because account_links overwrites it when Start runs.
    /// </summary>
    [HideInInspector]
    public string more;

    [HideInInspector]
    public string privacy;
    [HideInInspector]
    public string facebook;

    public enum SelectAccount
    {
        Tab_2_Fun,
        PelroZo_Games,
        RenreVik,
        Usa_Gamers_hub,
        TelvoLio,
        DravoDex,
        SyraVio
    }
    /// <summary>
    /// Set in the inspector and read only by account_links. For DravoDex and SyraVio no branch
    /// below matches, so the three fields keep whatever they held before.
    /// </summary>
    public SelectAccount currentAccount = SelectAccount.Tab_2_Fun;

    // Use this for initialization
    void Start () {
        account_links();
    }


    /// <summary>
    /// Each check is a separate if, but all compare one enum value, so at most one block assigns
    /// the fields.
    /// </summary>
    public void account_links() {
        if (currentAccount == SelectAccount.Tab_2_Fun)
        {
            more = "https://play.google.com/store/apps/dev?id=1000000000000000001&hl=en";
            privacy = "http://publisher-a.example/privacy-policy.html";
            facebook = "https://web.facebook.com/publisher-a/?ref=bookmarks";
        }

        if (currentAccount == SelectAccount.PelroZo_Games)
        {
            more = "https://play.google.com/store/apps/dev?id=2000000000000000002";
            privacy = "http://publisher-b.example/privacy-policy.html";
            facebook = "https://www.facebook.com/publisher-b/";
        }
        if (currentAccount == SelectAccount.RenreVik)
        {
            more = "https://play.google.com/store/apps/dev?id=3000000000000000003";
            privacy = "http://publisher-c.example/privacy-policy.html";
            facebook = "https://www.facebook.com/publisher-c/";
        }

        if (currentAccount == SelectAccount.Usa_Gamers_hub)
        {
            more = "https://play.google.com/store/apps/dev?id=4000000000000000004";
            privacy = "http://publisher-d.example/privacy-policy.html";
            facebook = "https://www.facebook.com/publisher-d/";
        }

        if (currentAccount == SelectAccount.TelvoLio)
        {
            more = "https://play.google.com/store/apps/dev?id=5000000000000000005";
            privacy = "http://publisher-e.example/privacy-policy.html";
            facebook = "https://www.facebook.com/publisher-e/";
        }
    }

}
