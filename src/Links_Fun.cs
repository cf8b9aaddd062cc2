/*
 * Supplies the store, privacy and social page links chosen by the currentAccount setting. Start
 * fills them in once, so other scripts can read them afterwards. Pause_Menu_New reads the facebook
 * field through FindObjectOfType when its button is pressed, so that read relies on Start having
 * already run.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Attribute with no behavior of its own; the constructor takes a type and keeps nothing.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    public MonoPInvokeCallbackAttribute(System.Type type) { }
}

public class Links_Fun : MonoBehaviour {
    
    public enum SelectAccount{
        DorriVex         ,
        PelroZo_Games   ,
        RenreVik   ,
        NorsaRex			   ,
        TelvoLio			    ,
        DravoDex  ,
        SyraVio
    }
    /// <summary>
    /// The three link fields are hidden from the Inspector because account_links overwrites them at
    /// Start.
    /// </summary>
    [HideInInspector]
    public string more;
    [HideInInspector]
    public string privacy;
    [HideInInspector]
    public string facebook;
    /// <summary>
    /// Set in the Inspector; it decides which link set account_links writes.
    /// </summary>
    public SelectAccount currentAccount;
	// Use this for initialization
	void Start () {
        // Runs only once, so changing currentAccount later has no effect unless account_links is
        // called again.
        account_links();
	}
    /// <summary>
    /// Each check is separate, but at most one can match because currentAccount holds a single
    /// value; the matching branch overwrites all three fields together.
    /// </summary>
    public void account_links()
    {
        if (currentAccount == SelectAccount.DorriVex)
        {
            more = "https://play.google.com/store/apps/dev?id=DEVELOPER_ID_1&hl=en";
            privacy = "http://alphaapps.example/privacy-policy.html";
            facebook = "https://web.facebook.com/alphaapps/?ref=bookmarks";
        }
        if (currentAccount == SelectAccount.PelroZo_Games)
        {
            more = "https://play.google.com/store/apps/dev?id=DEVELOPER_ID_2";
            privacy = "http://betaapps.example/privacy-policy.html";
            facebook = "https://www.facebook.com/betaapps/";
        }
        if (currentAccount == SelectAccount.RenreVik)
        {
            more = "https://play.google.com/store/apps/dev?id=DEVELOPER_ID_3";
            privacy = "http://gammaapps.example/privacy-policy.html";
            facebook = "https://www.facebook.com/gammaapps/";
        }
        if (currentAccount == SelectAccount.NorsaRex)
        {
            more = "https://play.google.com/store/apps/dev?id=DEVELOPER_ID_4";
            privacy = "http://deltaapps.example/privacy-policy.html";
            facebook = "https://www.facebook.com/deltaapps/";
        }
        if (currentAccount == SelectAccount.TelvoLio)
        {
            more = "https://play.google.com/store/apps/dev?id=DEVELOPER_ID_5";
            privacy = "http://epsilonapps.example/privacy-policy.html";
            facebook = "https://www.facebook.com/epsilonapps/";
        }
        if (currentAccount == SelectAccount.DravoDex)
        {
        }
        if (currentAccount == SelectAccount.SyraVio)
        {
        }
    }
	
}
