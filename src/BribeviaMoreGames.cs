using UnityEngine;

/// <summary>
/// Web pages of the Android plug-in: the exit page (back key) and the more-games page.
/// </summary>
public class BribeviaMoreGames : MonoBehaviour
{
    public static BribeviaMoreGames mee;
    public static string ExitPageURL = string.Empty;
    public bool IsExitShowing;
    public bool IsMoreGamesShowing;

    void Awake()
    {
        mee = this;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            IsExitShowing = true;
            showWebview(ExitPageURL);
        }
    }

    public void justLoadWebview(string url)
    {
        GirlGameConfigs.jarclass("justLoadWebview", url);
    }

    public void showWebview(string url)
    {
        GirlGameConfigs.jarclass("showWebview", url);
    }

    /// <summary>
    /// Without a more-games page from the cloud, the store's publisher page opens.
    /// </summary>
    public void ShowMoreGames()
    {
        IsMoreGamesShowing = true;
        if (GirlGameConfigs.MoreGamesHtmlLink != string.Empty)
        {
            showWebview(GirlGameConfigs.MoreGamesHtmlLink);
        }
        else
        {
            Application.OpenURL("market://search?q=pub:" + GirlGameConfigs.moreGamePubId);
        }
    }
}
