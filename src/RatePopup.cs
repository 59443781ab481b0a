/*
 * Hides itself in Awake; RateNow stores the rated flag in PlayerPrefs, tells NewUI and the config,
 * then closes.
 */
using UnityEngine;

public class RatePopup : Popup
{
    public static RatePopup Instance;

    void Awake()
    {
        Instance = this;
        Close();
    }

    public void RateNow()
    {
        PlayerPrefs.SetString("rated", "true");
        NewUI.Instance.SetStatus(NewUI.rated, true);
        GirlGameConfigs.mee.rateNow();
        Close();
    }
}
