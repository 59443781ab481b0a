/*
 * A popup that reports coins earned from a rewarded video and offers a second video for double
 * coins. The static Instance holds the newest popup, which hides itself on wake until something
 * activates it.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;
using UnityEngine.UI;


public class WatchVideoPop : MonoBehaviour
{
    public Text descriptionTxt;

    public static WatchVideoPop Instance;

    void Awake()
    {
        Instance = this;
        CloseMe();
    }

    void OnEnable()
    {
        if (descriptionTxt)
        {
            descriptionTxt.text = GirlGameConfigs.mee.videoRewardCoinsToAdd
                                  + " coins added successfully..\nwatch one more video to get "
                                  + GirlGameConfigs.mee.videoRewardCoinsToAdd + " coins";
        }
    }

    public void CloseMe()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Starts the double-coin video request, then hides the popup right away without waiting for
    /// its result.
    /// </summary>
    public void WatchAndEarnDouble()
    {
        Debug.Log("Watch video And Earn Double Coins :: InGame ");
        GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.videoRewardCoinsDouble);

        CloseMe();
    }
}
