/*
 * Keeps one persistent Unity MonoBehaviour that logs in to PlayFab with a device-based custom ID.
 * It pulls a dictionary of string settings from a cloud script and uses it to drive interstitial
 * ad rotation, rate/share/discount popups, cross-promotion images and in-app purchase SKUs.
 * Control starts in Awake (Login), continues in GetPubData and ends in setValuesFromCloud, which
 * fills the static and instance fields that showRotationAds later reads each time the game reports
 * a page change. Ad providers are picked by the digits in totalAds; when the chosen one has
 * nothing ready, the code calls showRotationAds again with inLoop set to try the next. Native
 * Android work such as toasts, AdMob, sharing and notifications goes through static calls on one
 * Java class, and video and purchase results return to other components through SendMessage on
 * this GameObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using PlayFab;
using PlayFab.ClientModels;
using PlayFab.Json;
using PlayFab.Internal;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class GirlGameConfigs : MonoBehaviour {
    /// <summary>
    /// Set to the live instance in Awake; other classes and some methods here reach the instance
    /// through this static, so a later instance would replace it.
    /// </summary>
    public static GirlGameConfigs mee;
    public string PlayFabTitleId = "YOUR_TITLE_ID";
    public string adMobID = string.Empty;
    public string UnityadsID = string.Empty;             
    public string Reward_Video_Id = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    public string vungleID = string.Empty;
    public string publickey = string.Empty;
    /// <summary>
    /// Turned on whenever the cloud data has an "istester" key, whatever its value; it gates the
    /// diagnostic toasts and the display-name update, and makes showRotationAds advance
    /// currentLevel.
    /// </summary>
    public static bool isTester = false;
    public static bool no4Popups = true;
    public bool isLevelBased = false;
    public bool isLandScapeGame = false;
    private int currentLevel = 1;
    /// <summary>
    /// Separator for the "mimg", "popupad" and "internalad" cloud values, which split into an id,
    /// an image URL and a click link as res[0], res[1] and res[2].
    /// </summary>
    public static string[] Seps = new string[] {"=="};
    public static string[] SetsSeps = new string[] { "||"};
    public static string moreGamePubId = "YOUR_PUBLISHER_ID";
    /// <summary>
    /// Stays null until the welcome cloud call succeeds; showWebViewAt checks for that before
    /// indexing it.
    /// </summary>
    public static Dictionary<string, string> FinalData; // contain all data from response .
    public string uponsharelink = "http://share.example/trainsim2016/fb/";
    /// <summary>
    /// Index into totalAds of the provider slot to use next; it is reset to 0 when it reaches
    /// totalAds.Length.
    /// </summary>
    int nextRotAdIs = 0; // for next rotat ad is 0
    /// <summary>
    /// Seconds passed to Invoke before the level-fail ad and popups; like the other delay fields, a
    /// cloud value of "0" leaves the default of 1 in place.
    /// </summary>
    static float LFDelay = 1;
    static float LFDelayPre = 1;
    static float LCDelay = 1;
    public static float LCDelayPre = 1;
    /// <summary>
    /// Extra seconds added to each page delay before the NewUI popups appear; it is set from the
    /// "popups4Delay" entry of extrakeys.
    /// </summary>
    static float popups4Delay = 1;
    /// <summary>
    /// Set by showRotationAds and read again by nextRequest, getCurrentPageid and the recursive
    /// provider fallbacks, which reuse it.
    /// </summary>
    public static AdsPageType currentPageType; // for showing pluzzad s and anlytics isibility.
    /// <summary>
    /// Counts provider fallbacks within one showRotationAds chain; a call without inLoop resets it,
    /// and once it reaches totalAds.Length the chain stops.
    /// </summary>
    static int currentLoop = 0;
    public static string menuAdClickLink = string.Empty;
    public static string popupAdClickLink = string.Empty;
    /// <summary>
    /// When false, a prelf page returns early and shows no interstitial; it is set only from the
    /// "needPreFailAd" entry of extrakeys.
    /// </summary>
    bool needPreFailAd = false;
    /// <summary>
    /// Chooses between the two provider-selection branches of showRotationAds and the two reload
    /// timings of showAbMobAdFinal5; only the exact cloud string "true" turns it on.
    /// </summary>
    private bool needAdRotation = false;
    /// <summary>
    /// Filled asynchronously by LoadImageForPopup; it stays null when the download fails or no
    /// "popupad" key arrives.
    /// </summary>
    public static Texture2D popupAdImg;
    public static int ratingCoins = 0;
    public static int shareCoins = 0;
    public string gameName;
    public int ratingTimeInSec = 0;
    /// <summary>
    /// Level numbers after whose level-complete page the rate popup opens; these lists are used
    /// only when isLevelBased is true.
    /// </summary>
    public List<int> ratingTimeInLevels = new List<int>();
    public List<int> shareInLevels = new List<int>();
    public List<int> discountInLevels = new List<int>();
    public static string discountID;
    public static string discountMessage = "Flat 50% off..Hurry Up.!";
    public static string rateMessage = "Do you love playing? Please rate";
    public static string shareMessage = "If you enjoy playing, please take a moment to share it.!";
    /// <summary>
    /// Time.time of the last time-based rating popup; the next one waits ratingTimeInSec seconds
    /// from here.
    /// </summary>
    float popUpTiming = 1;
    /// <summary>
    /// Minimum seconds between interstitials, measured from adshowenAt; the cloud "addelay" value
    /// overrides it.
    /// </summary>
    public int AdtoAdDealy = 90;
    /// <summary>
    /// Time.time of the last interstitial shown. Starting at -90 with the default 90-second gap
    /// gives -90 + 90 = 0, so the first check in showRotationAds passes at once.
    /// </summary>
    float adshowenAt = -90;
    /// <summary>
    /// Seconds after a shown AdMob interstitial before the next AdMob load is requested;
    /// setValuesFromCloud derives it as AdtoAdDealy - 15.
    /// </summary>
    int requestAt = 75;
    /// <summary>
    /// One character per rotation slot: '1' is AdMob through the native class, '2' Unity Ads, '3'
    /// Vungle and '4' the internal image ad. Its length also caps the fallback loop, so "12" allows
    /// at most two attempts per call.
    /// </summary>
    string totalAds = "12";
    /// <summary>
    /// PlayerPrefs key whose value "true" suppresses the menu image ad, interstitials and the first
    /// AdMob load.
    /// </summary>
    public static string NoAdsDone = "noadsdata";
    /// <summary>
    /// Set by nextRequest when its timer fires while not on an ingame page, so the next ingame page
    /// sends the delayed AdMob load request.
    /// </summary>
    private bool canrequestAdInIngameNow = false;
    public static string packageID = "com.example.game";
    public string supportEmail = string.Empty;
    public string promoCode = "TestPromoCode";
    /// <summary>
    /// "1" tries AdMob, then Unity, then Vungle for rewarded video; any other value tries Unity
    /// first.
    /// </summary>
    string RewardVideoTop = "1";
    /// <summary>
    /// Read when a purchase succeeds; false makes purchaseSucceededEvent consume the product so it
    /// can be bought again.
    /// </summary>
    bool currentProductIsONlyOneTime = true;
    /// <summary>
    /// Static, so the first ingame AdMob load happens once per process and not once per instance.
    /// </summary>
    static bool firstTimeAdmob = true;
    /// <summary>
    /// Marks that the current Vungle play is rewarded, so onAdFinishedEvent knows whether to grant
    /// the reward.
    /// </summary>
    private bool isVunglerewardednow = false;
    private bool isUnityrewardednow = false;
    public static string MoreGamesHtmlLink = string.Empty;
    /// <summary>
    /// Bound to a natively linked plug-in function; CallSocialShareAdvanced passes it the
    /// SocialSharingStruct by reference.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void showSocialSharing(ref SocialSharingStruct conf);
    /// <summary>
    /// One-shot callback set by showAnyRewardedVideoHere; onVideoRewarded calls it once and clears
    /// it, and when it is null results go out through SendMessage instead.
    /// </summary>
    protected ONVideoCallBack myCurrentCallBAck;
    /// <summary>
    /// Format codes passed to the native share call to say how the base64 media string is encoded.
    /// </summary>
    static int JPG = 0;
    static int PNG = 1;

    public delegate void ONVideoCallBack(bool done);


    /// <summary>
    /// Marks the object to survive scene loads and publishes it through mee before Login starts the
    /// asynchronous cloud chain. The two toasts only warn about inspector values left at their
    /// defaults.
    /// </summary>
    private void Awake()
    {
       
        DontDestroyOnLoad(gameObject);
        mee = this;
        // The package ID reported by the native activity replaces the static default; GetPubData,
        // the store links and the tracking requests send it.
        packageID = (new AndroidJavaClass("com.example.passmsg.MainActivity")).CallStatic<string>("getPackageID");
        // The PlayFab client settings must hold the title ID before Login issues its request.
        PlayFab.PlayFabSettings.TitleId = PlayFabTitleId;
        Login();

        Debug.Log("Awake GirlGames............#####");
        if (videoRewardCoinsToAdd == 0)
        {
            jarToast("Add VideoAdrewardCoins in gameConfigs");
        }
        if (promoCode == "TestPromoCode")
        {
            jarToast("Pls change Promo Code.");
        }
    }

    /// <summary>
    /// Subscriptions here are undone one for one in OnDisable, so a disabled instance stops
    /// receiving Vungle and billing events.
    /// </summary>
    void OnEnable()
    {
        Vungle.onAdFinishedEvent += onAdFinishedEvent;
        Prime31.GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        Prime31.GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        Prime31.GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
    }

    void OnDisable()
    {
        Vungle.onAdFinishedEvent -= onAdFinishedEvent;
        Prime31.GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        Prime31.GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        Prime31.GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
    }

    /// <summary>
    /// Gives the native layer the AdMob ID and game name, then starts Google billing with the
    /// public key; queryInventory and BUY rely on the billing being initialised.
    /// </summary>
    void Start()
    {
        (new AndroidJavaClass("com.example.passmsg.MainActivity")).CallStatic("SetIDsToJar",adMobID,gameName);
        Prime31.GoogleIAB.init(publickey);

        try {
            if (PlusButtonsAPIExample.mee != null)
            {
                Debug.LogWarning("Creating Button GPlus");
                PlusButtonsAPIExample.mee.CreatePlusButtons(packageID);
                PlusButtonsAPIExample.mee.HideButtons();
            }
            else {
                Debug.LogWarning("No Button GPlus" + PlusButtonsAPIExample.mee);
            }
        } catch (Exception e) {
            Debug.LogError("Button plus one error");
        }
        // Fallback after 15 seconds: if the loading scene (build index 0) is still active, Menu is
        // loaded. LoadImage cancels this once a menu image has downloaded.
        Invoke("goforcefullyToMenu", 15);

        // Needs NewUI.Instance to exist with at least two socialAmountsLocal entries, and must run
        // before btmLocalNotifications, which picks messages from this array.
        localNotifList = new string[] { NewUI.Instance.socialAmountsLocal[0] + " Free Coins, Come back to ", NewUI.Instance.socialAmountsLocal[1] + " Free Coins, We are waiting ", NewUI.Instance.socialAmountsLocal[0] + " Free Coins, Come & Have Fun ", "Watch Video Now " };
        btmLocalNotifications();
    }

    private void goforcefullyToMenu()
    {
        if (isTester)
        {
            jarToast("forcefully Menu");
        }

        // Only the first build scene is left; on any other scene the timer does nothing.
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            Application.LoadLevelAsync("Menu");
        }
    }

    /// <summary>
    /// Runs on every menu page. Unity Ads and Vungle are initialised here, and the install-count
    /// request is sent once, guarded by the "firsttimeinstall" PlayerPrefs key.
    /// </summary>
    void loadBigAdsNow()
    {
        // initialize unity ads 
        if (Advertisement.isSupported) { Advertisement.Initialize(UnityadsID, false); }
        //initialize vungle
        if (!PlayerPrefs.HasKey("firsttimeinstall")) { PlayerPrefs.SetString("firsttimeinstall", "true"); StartCoroutine(installstore()); }
        // Any exception from Vungle.init is caught and only logged, so the menu page carries on
        // without Vungle.
        try
        {
            Vungle.init(vungleID, vungleID, "vungleTest");
        }
        catch
        {
            Debug.Log("some vungle ad..!");
        }
    }

    /// <summary>
    /// The custom ID is the device unique identifier plus a fixed suffix, and CreateAccount is
    /// true, so the same device always maps to the same PlayFab account. Success goes on to
    /// GetPubData; failure leaves the loading scene and shows a toast.
    /// </summary>
    public void Login()
    {
        PlayFab.ClientModels.LoginWithCustomIDRequest request = new PlayFab.ClientModels.LoginWithCustomIDRequest { TitleId = PlayFabTitleId, CreateAccount = true, CustomId = SystemInfo.deviceUniqueIdentifier + "girl1"};
        Debug.Log("CustomId=" + request.CustomId + ":::titleID=  ");
        PlayFabClientAPI.LoginWithCustomID(request,
                (PlayFab.ClientModels.LoginResult result) => {
                    Debug.Log("LoggedIn=" + result.PlayFabId);
                    GetPubData();
                    if (result.NewlyCreated)
                    {
                        Debug.Log("(new account)");
                    }
                },
                (PlayFabError error) => {
                    Debug.Log("Error logging in player with custom ID:");
                    Debug.Log(error.ErrorMessage);
                    if (SceneManager.GetActiveScene().buildIndex == 0)
                    {
                        Application.LoadLevelAsync("Menu");
                    }
                    jarToast("Network Connection Error!");
                }
            );

    }

    /// <summary>
    /// Calls the "getWelcomeData" cloud function with the orientation code ("1" portrait, "2"
    /// landscape) and the package ID. It expects a FunctionResult object whose "FinalObj" entry is
    /// a JSON object of string values.
    /// </summary>
    void GetPubData(List<string> keys = null)
    {
        string gameorient = "1";
        if (isLandScapeGame)
        {
            gameorient = "2";
        }

        Debug.Log("calling getWelcomeData");
        PlayFab.ClientModels.ExecuteCloudScriptRequest request = new PlayFab.ClientModels.ExecuteCloudScriptRequest
        {
            FunctionName = "getWelcomeData", // Arbitrary function name (must exist in your uploaded cloud.js file)
            FunctionParameter = new {
                gameOrientation = gameorient,
                getPackageID = packageID,
            }, // The parameter provided to your function
            GeneratePlayStreamEvent = false, // Optional - Shows this event in PlayStream
        };

        PlayFabClientAPI.ExecuteCloudScript(request,
            (ExecuteCloudScriptResult result) =>
            {
                Debug.Log(SimpleJson.SerializeObject(result));
                // The result is cast straight to JsonObject; a result of another type would throw
                // here, inside the callback.
                JsonObject jsonResult = (JsonObject)result.FunctionResult;
                if (jsonResult != null && jsonResult.ContainsKey("FinalObj"))
                {
                    object finalObj;
                    jsonResult.TryGetValue("FinalObj", out finalObj);
                    Debug.Log("got menu AddInUnity=" + finalObj.ToString());
                    // FinalObj is turned back into JSON text with ToString and then parsed again
                    // as a string-to-string dictionary for setValuesFromCloud.
                    Dictionary<string, string> finalDataDictionary = SimpleJson.DeserializeObject<Dictionary<string, string>>(finalObj.ToString(), PlayFabUtil.ApiSerializerStrategy);
                    setValuesFromCloud(finalDataDictionary);
                    // The NewUI popups are fetched only after the settings have been applied,
                    // because they read the values set above.
                    NewUI.Instance.get16popupAdsOnetime();
                }
                else {
                    jarToast("Cloud Games Error..!");
                }
            },
            (PlayFabError error) =>
            {
                Debug.Log("NetWork error");
                // On a network error the game still leaves the loading scene, so the player is not
                // stuck there.
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    Application.LoadLevelAsync("Menu");
                }
                jarToast("Network Connection Error..!");
            }
        );
    }

    /// <summary>
    /// Stores the cloud dictionary in FinalData and applies each known key; keys that are missing
    /// keep their current values. int.Parse and float.Parse throw on non-numeric text, and then the
    /// keys after that one are not applied.
    /// </summary>
    private void setValuesFromCloud(Dictionary<string,string> data)
    {
        FinalData = data;
        if (data.ContainsKey("addelay") && data["addelay"] != null && data["addelay"] != string.Empty)
        {
            AdtoAdDealy = int.Parse(data["addelay"]);
            Debug.Log("Cloud AdmobTimer=" + AdtoAdDealy);
        }
        // Example: addelay "90" gives requestAt 75 and adshowenAt -90, so the first ad is allowed
        // at once; addelay "10" is below 15 and gives requestAt 1 and adshowenAt -1.
        if (AdtoAdDealy < 15)
        {
            requestAt = 1;
            adshowenAt = -1;
        }
        else {
            requestAt = AdtoAdDealy - 15;
            adshowenAt = -AdtoAdDealy;
        }

        if (data.ContainsKey("needRotation") && data["needRotation"] == "true")
        {
            needAdRotation = true;
        }
        else {
            needAdRotation = false;
        }
        Debug.Log("Cloud needRotation=" + needAdRotation);

        // "mimg" is ignored when it is "false" or the no-ads purchase is stored. Otherwise it
        // needs at least three "=="-separated parts; with fewer, the loading scene moves on to
        // Menu at once.
        if (data.ContainsKey("mimg") && data["mimg"] != "false" && PlayerPrefs.GetString(NoAdsDone) != "true")
        {
            Debug.Log("dataa [mimg]=" + data["mimg"]);
            string[] res = data["mimg"].Split(Seps, StringSplitOptions.RemoveEmptyEntries);
            if (res.Length > 2)
            {
                menuAdClickLink = res[2];
                Debug.Log("Cloud ImgDetails=" + res[0] + "," + res[1]);
                loadImageForMenuAd(res[1], res[0]);
            }
            else {
                Debug.Log("we don't require menu Ad..");
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    Application.LoadLevelAsync("Menu");
                }
            }
        }
        else {
            Debug.Log("we don't require menu Ad..");
            if (SceneManager.GetActiveScene().buildIndex == 0)
            {
                Application.LoadLevelAsync("Menu");
            }
        }

        // "exit" sets the exit page URL on BribeviaMoreGames, and the following block also
        // preloads that page in its webview.
        if (FinalData.ContainsKey("exit"))
        {
            BribeviaMoreGames.ExitPageURL = FinalData["exit"];
        }
        if (FinalData.ContainsKey("exit"))
        {
            BribeviaMoreGames.ExitPageURL = FinalData["exit"];
            BribeviaMoreGames.mee.justLoadWebview(FinalData["exit"]);
        }

        // Format is first_coins_message, split on underscores. Example in level mode:
        // "3,6,9_50_Please rate" gives levels [3,6,9], 50 coins and the message "Please rate"; in
        // time mode "120_50_msg" sets ratingTimeInSec to 120. Text after a third underscore is
        // dropped.
        if (FinalData.ContainsKey("rate"))
        {
            Debug.Log("got rate text..=" + FinalData["rate"]);
            string[] rateCoins = FinalData["rate"].Split('_');
            if (rateCoins.Length > 2 )
            {
                 if (isLevelBased)
                {
                    // Level mode needs a comma, so a single level such as "5" is refused with a
                    // toast and the previous list stays.
                    if (rateCoins[0].Contains(","))
                    {
                        ratingTimeInLevels = new List<int>();
                        for (int i = 0; i < rateCoins[0].Split(',').Length; i++)
                        {
                            ratingTimeInLevels.Add(int.Parse(rateCoins[0].Split(',')[i]));
                        }
                    }
                    else
                    {
                        jarToast("R should be Levels Based.");
                    }
                    Debug.Log("rating in this levels=" + ratingTimeInLevels);
                }
                else
                {
                    if (!rateCoins[0].Contains(","))
                    {
                        ratingTimeInSec = int.Parse(rateCoins[0]);
                    }
                    else
                    {
                        jarToast("R should be time based..!");
                    }
                    Debug.Log("rating in time="+ratingTimeInSec);
                }
                ratingCoins = int.Parse(rateCoins[1]);
                rateMessage = rateCoins[2];
            }
        }

        // Same underscore format as "rate"; in time-based games the first part is not used and
        // only the coins and message are taken.
        if (FinalData.ContainsKey("share"))
        {
            Debug.Log("got share text..=" + FinalData["share"]);
            string[] shareParts = FinalData["share"].Split('_');
            if (shareParts.Length > 2)
            {
                if (isLevelBased)
                {
                    if (shareParts[0].Contains(","))
                    {
                        shareInLevels = new List<int>();
                        for (int i = 0; i < shareParts[0].Split(',').Length; i++)
                        {
                            shareInLevels.Add(int.Parse(shareParts[0].Split(',')[i]));
                        }
                    }
                    else
                    {
                        jarToast("R should be Levels Based.");
                    }
                    Debug.Log("share in this levels=" + shareInLevels);
                }
                shareCoins = int.Parse(shareParts[1]);
                shareMessage = shareParts[2];
            }
        }

        // Format levels_productId_message. The product ID is appended to skus and the inventory is
        // queried, so its price is cached like the others; skus must already be assigned, because
        // it is enumerated here.
        if (FinalData.ContainsKey("discounthalf"))
        {
            Debug.Log("got discounthalf text................................=" + FinalData["discounthalf"]);
            string[] discountParts = FinalData["discounthalf"].Split('_');
            if (discountParts.Length > 2)
            {
                if (isLevelBased)
                {
                    if (discountParts[0].Contains(","))
                    {
                        discountInLevels = new List<int>();
                        for (int i = 0; i < discountParts[0].Split(',').Length; i++)
                        {
                            discountInLevels.Add(int.Parse(discountParts[0].Split(',')[i]));
                        }
                    }
                    else
                    {
                        jarToast("R should be Levels Based.");
                    }
                    Debug.Log("Discount in this levels=" + discountInLevels);
                }
                discountID = discountParts[1];
                discountMessage = discountParts[2];
                print("Discount ID = " + discountID);
                List<string> skusNs = new List<string>();
                print("--------------" + skus);
                foreach (string item in skus)
                {
                    skusNs.Add(item);
                }
                skusNs.Add(discountID);
                skus = skusNs.ToArray();
                print("-------2-------" + skus);
                queryInventory();
            }
        }
        if (FinalData.ContainsKey("uponlink"))
        {
           uponsharelink= FinalData["uponlink"];
        }
        // A value containing ".html" or "http" is treated as a More Games page and preloaded in
        // the webview; any other value is kept as the publisher ID.
        if (FinalData.ContainsKey("moregamepubid"))
        {
            if(FinalData["moregamepubid"].Contains(".html") || FinalData["moregamepubid"].Contains("http"))
            {
                MoreGamesHtmlLink = FinalData["moregamepubid"];
                BribeviaMoreGames.mee.justLoadWebview(MoreGamesHtmlLink);
            }
            else
            {
                moreGamePubId = FinalData["moregamepubid"];
            }
        }
        // Replaces the whole provider rotation string, which also changes the fallback cap in
        // showRotationAds.
        if (FinalData.ContainsKey("lclfrotads"))
        {
            totalAds = FinalData["lclfrotads"];
        }

        // Uses the same "==" format as "mimg", but only the image URL and the click link are used;
        // the image loads in the background into popupAdImg.
        if (FinalData.ContainsKey("popupad"))
        {
            string[] res = FinalData["popupad"].Split(Seps, StringSplitOptions.RemoveEmptyEntries);
            if (res.Length > 2)
            {
                popupAdClickLink = res[2];
                Debug.Log("Cloud popup ImgDetails=" + res[0] + "," + res[1]);
                StartCoroutine(LoadImageForPopup(res[1]));
            }
        }
        // Each delay key is applied only when it is not "0", so "0" keeps the 1-second default and
        // does not mean no delay.
        if (data.ContainsKey("lfdelay") && data["lfdelay"] != "0")
        {
            LFDelay = float.Parse(data["lfdelay"]);
        }
        if (data.ContainsKey("lfdelaypre") && data["lfdelaypre"] != "0")
        {
            LFDelayPre = float.Parse(data["lfdelaypre"]);
        }
        if (data.ContainsKey("lcdelay") && data["lcdelay"] != "0")
        {
            LCDelay = float.Parse(data["lcdelay"]);
        }
        if (data.ContainsKey("lcdelaypre") && data["lcdelaypre"] != "0")
        {
            LCDelayPre = float.Parse(data["lcdelaypre"]);
        }
        if (data.ContainsKey("topRewardVideo") && data["topRewardVideo"] != string.Empty && data["topRewardVideo"] != null)
        {
            RewardVideoTop = data["topRewardVideo"];
        }
        if (data.ContainsKey("istester"))
        {
            isTester = true;
        }
        if (FinalData.ContainsKey("socialcoins")&& FinalData["socialcoins"]=="yes")
        {
            Debug.Log("Show social coins..");
            NewUI.needSocial = true;
        }
        // "extrakeys" holds a nested JSON object as a string, parsed the same way as FinalObj; a
        // null parse result skips the whole block.
        if (data.ContainsKey("extrakeys") && data["extrakeys"] != string.Empty && data["extrakeys"] != null)
        {
            string extras = data["extrakeys"];
            Dictionary<string, string> extraDictionary = SimpleJson.DeserializeObject<Dictionary<string, string>>(extras, PlayFabUtil.ApiSerializerStrategy);
            if (extraDictionary != null)
            {
                Debug.Log("got extra keys..");
                if (extraDictionary.ContainsKey("4popuptext") && extraDictionary["4popuptext"] != null)
                {
                    NewUI.popups4Heading = extraDictionary["4popuptext"];
                    NewUI.Instance.SetTitle();
                    Debug.Log("got Extras.popups4Heading." + NewUI.popups4Heading);
                }
                if (extraDictionary.ContainsKey("needPreFailAd") && extraDictionary["needPreFailAd"] != null)
                {
                    // Only the integer 1 turns prefail ads on; any other integer turns them off.
                    needPreFailAd = 1 == int.Parse(extraDictionary["needPreFailAd"]);
                }
                if (extraDictionary.ContainsKey("popups4Delay") && extraDictionary["popups4Delay"] != null)
                {
                    popups4Delay =float.Parse(extraDictionary["popups4Delay"]);
                }
            }
        }
        // Queried again so prices are cached even when no discount key arrived.
        queryInventory();
        if (isTester)
        {
            // For testers the PlayFab display name becomes the device model and device name with
            // every non-alphanumeric run removed.
            UpdateUserTitleDisplayNameRequest request = new UpdateUserTitleDisplayNameRequest();
            request.DisplayName = Regex.Replace(SystemInfo.deviceModel + SystemInfo.deviceName, "[^0-9a-zA-Z]+", string.Empty);
            PlayFabClientAPI.UpdateUserTitleDisplayName(request,
                (UpdateUserTitleDisplayNameResult result) =>
                {
                    Debug.Log("done display name=" + request.DisplayName);
                },

                (PlayFab.PlayFabError error) =>
                {
                    Debug.LogError("Displayname not set=" + request.DisplayName + "Errorr=" + error.ErrorMessage);
                }
            );
        }
    }

    /// <summary>
    /// Looks up the key "web" + id, for example id 2 reads "web2"; when the key is absent the
    /// dictionary indexer throws KeyNotFoundException.
    /// </summary>
    public void showWebViewAt(int id)
    {
        if (FinalData != null)
        {
            BribeviaMoreGames.mee.showWebview(FinalData["web"+id]);
        }
    }

    /// <summary>
    /// Run through Invoke by name, so renaming it also needs the string literals in showRotationAds
    /// changed.
    /// </summary>
    void showNewUIWithDelay()
    {
        NewUI.Instance.ShowAllNewUI(0);
    }

    // it will show rotation AD (ad to ad)
    public void showRotationAds(int levelNumber, AdsPageType _currentPageType, bool inLoop = false)
    {
        // Page and level are stored because the recursive fallbacks call showRotationAds again
        // with these stored values.
        currentPageType = _currentPageType;
        currentLevel = levelNumber;
        // Components on this GameObject receive "showRotationAds_Start" and "showRotationAds_End"
        // around each call, except on the early returns.
        SendMessage("showRotationAds_Start");
        PlusButtonsAPIExample.mee.HideButtons();
        NewUI.Instance.HideNewAllUI();
        // Cancels popups still pending from the previous page so they do not appear over the new
        // one.
        CancelInvoke("showNewUIWithDelay");

        // Only testers return here. For other players BlankPage matches no page branch below, so
        // only the rating/share checks and the analytics call can still act.
        if (_currentPageType == AdsPageType.BlankPage && isTester)
        {
            jarToast("Blank Page..Hide all..");
            return;
        }
        if (_currentPageType == AdsPageType.prelf)
        {
            Debug.Log("showRotationAds PreLF");
            // On a prelf page the popups wait for the prelf delay plus popups4Delay, for example 1
            // + 1 = 2 seconds with the defaults.
            if (NewUI.showInPreLF) { Invoke("showNewUIWithDelay", LFDelayPre + popups4Delay); }
            if (PlusButtonsAPIExample.mee.showInPreLF) { PlusButtonsAPIExample.mee.ShoweButtons(); }
        }

        if (_currentPageType == AdsPageType.prelf)
        {
            if (!needPreFailAd)
            {
                if (isTester)
                {
                    jarToast("No prefail ads");
                }
                return;
            }
        }
        if (_currentPageType == AdsPageType.ingame)
        {
            Debug.Log("showRotationAds ingame");
            // Ingame pages only prepare AdMob: the first-ever load, plus any load request that
            // nextRequest deferred while another page was showing.
            loadAdmobForIngame();
            if (canrequestAdInIngameNow)
            {
                nextRequest();
                canrequestAdInIngameNow = false;
            }
            if (PlusButtonsAPIExample.mee.showInIngame) { PlusButtonsAPIExample.mee.ShoweButtons(); }
        }
        else if (_currentPageType == AdsPageType.menu)
        {
            Debug.Log("showRotationAds menu");
            if (NewUI.showInMenu) { NewUI.Instance.ShowAllNewUI(0); }
            if (PlusButtonsAPIExample.mee.showInMenu) { PlusButtonsAPIExample.mee.ShoweButtons(); }
            // A menu page with an internal slot fetches the internal ad image ahead of time, so
            // internalAd finds it cached later.
            if (totalAds.Contains("4")) { mee.loadInternalAd(); }
            loadBigAdsNow();
        }
        else if (_currentPageType == AdsPageType.upgradeOrLevelSelection)
        {
            Debug.Log("showRotationAds upgradeOrLevelSelection");
            if (NewUI.showInLevelSelectionOrUpgrade) { NewUI.Instance.ShowAllNewUI(0); }
            if (PlusButtonsAPIExample.mee.showInLevelSelectionOrUpgrade) { PlusButtonsAPIExample.mee.ShoweButtons(); }
        }
        else if (_currentPageType == AdsPageType.lf)
        {
            Debug.Log("showRotationAds LF");
            if (NewUI.showInLF) { Invoke("showNewUIWithDelay", LFDelay + popups4Delay); }
            if (PlusButtonsAPIExample.mee.showInLF) { PlusButtonsAPIExample.mee.ShoweButtons(); }
        }
        else if (_currentPageType == AdsPageType.lc)
        {
            Debug.Log("showRotationAds LC");
            if (NewUI.showInLC) { Invoke("showNewUIWithDelay", LCDelay + popups4Delay); }
            if (PlusButtonsAPIExample.mee.showInLC) { PlusButtonsAPIExample.mee.ShoweButtons(); }
        }

        // Example with totalAds "12": the first call sets currentLoop to 0; if Unity is not ready
        // the retry raises it to 1, and the next retry raises it to 2, which stops the chain.
        if (inLoop) { currentLoop++; } else { currentLoop = 0; };
        if (currentLoop >= totalAds.Length){
            if (isTester) { jarToast("No ads, All Ads are not ready...!"); }
            return;
        }   // means admob all rotations is completed, so just one time calling.
            // Interstitials are attempted only on level-complete, level-fail and prefail pages.
            if (_currentPageType == AdsPageType.lc || _currentPageType == AdsPageType.lf || _currentPageType == AdsPageType.prelf)
            {
                    // An ad is shown when no-ads is not bought and either the gap has passed or
                    // the native side reports AdMob loaded (a reply longer than two characters).
                    // Example: gap 90 and last ad at 100 gives a wait until Time.time 190, unless
                    // AdMob is loaded sooner.
                    if (PlayerPrefs.GetString(NoAdsDone) != "true" && (Time.time > adshowenAt + AdtoAdDealy || ((new AndroidJavaClass("com.example.passmsg.MainActivity")).CallStatic<string>("ADMOBISLOADED")).Length > 2))
                    {
                        // Counts interstitial attempts; loadInternalAd sends this count to the
                        // cloud, and a non-zero "adCounter" in the reply resets it.
                        adCounter++;
                        // Without rotation nextRotAdIs is not advanced in this branch, so every
                        // call uses the same slot.
                        if (!needAdRotation)
                        {
                            Debug.Log("Ravo no Rotation Ads" + nextRotAdIs + " " + totalAds[nextRotAdIs]);
                            if (nextRotAdIs >= totalAds.Length) { nextRotAdIs = 0; }
                            Debug.Log("Ravo in Rotation Mode=" + nextRotAdIs);
                            // An AdMob slot is shown after that page's own delay through Invoke;
                            // the other providers are tried immediately.
                            if (totalAds[nextRotAdIs] == '1')
                            {
                             
                                if (_currentPageType == AdsPageType.prelf)
                                {
                                    Invoke("showAbMobAdFinal5", LFDelayPre);
                                }
                                else if (_currentPageType == AdsPageType.lf)
                                {
                                    Invoke("showAbMobAdFinal5", LFDelay);
                                }
                                else if (_currentPageType == AdsPageType.lc)
                                {
                                    Invoke("showAbMobAdFinal5", LCDelay);
                                }
                            }
                            else if (totalAds[nextRotAdIs] == '2') { unityLvLcAd(); }
                            else if (totalAds[nextRotAdIs] == '3') { vungleLvLcad(); }
                            else if (totalAds[nextRotAdIs] == '4') { internalAd(); mee.loadInternalAd(); }
                        }
                        else
                        {
                            // With rotation, the non-AdMob slots advance before showing and the
                            // AdMob slot advances in showAbMobAdFinal5. Example "123": successive
                            // calls use AdMob, Unity, Vungle, then wrap back to AdMob.
                            if (nextRotAdIs >= totalAds.Length) { nextRotAdIs = 0; }
                            Debug.Log("Ravo in Rotation Mode=" + nextRotAdIs);
                            if (totalAds[nextRotAdIs] == '1')
                            {

                                if (_currentPageType == AdsPageType.prelf)
                                {
                                    Invoke("showAbMobAdFinal5", LFDelayPre);
                                }
                                else if (_currentPageType == AdsPageType.lf)
                                {
                                    Invoke("showAbMobAdFinal5", LFDelay);
                                }
                                else if (_currentPageType == AdsPageType.lc)
                                {
                                    Invoke("showAbMobAdFinal5", LCDelay);
                                }
                            }
                            else if (totalAds[nextRotAdIs] == '2') { nextRotAdIs++; unityLvLcAd(); }
                            else if (totalAds[nextRotAdIs] == '3') { nextRotAdIs++; vungleLvLcad(); }
                            else if (totalAds[nextRotAdIs] == '4') { nextRotAdIs++; internalAd(); mee.loadInternalAd(); }
                        }
                    }
                    else
                    {
                        Debug.LogError("No Ads At this Moment bcoz=Time.time" + Time.time + " > " + ((adshowenAt + AdtoAdDealy)));
                        if (isTester)
                        {
                            jarToast("No Ads now=" + Time.time + " !> " + ((adshowenAt + AdtoAdDealy))+" Noads=" + PlayerPrefs.GetString(NoAdsDone));
                        }
                    }
            }
        
        if (isLevelBased == false) {
            // Time-based rating: with ratingTimeInSec 120 and popUpTiming 1, the first popup can
            // appear after Time.time 121 and later ones 120 seconds after each popup shown.
            if (ratingTimeInSec != 0 && Time.time > popUpTiming + ratingTimeInSec)
            {
                // The PlayerPrefs key "rated" set to "true" stops the rate popup for good.
                if (PlayerPrefs.GetString("rated") != "true")
                {
                    RatePopup.Instance.Open(gameName, rateMessage);
                    print("Ravo showing rating2");
                    popUpTiming = Time.time;
                }
                else {
                    print("Ravo already rated..");
                    if (isTester)
                    {
                        jarToast("Already rated..!");
                    }
                }
            }
            }
            else {
            // In level mode the rate, share and discount popups open only on the level-complete
            // page, four seconds after the level-complete delay.
            if (ratingTimeInLevels.Contains(levelNumber) && _currentPageType == AdsPageType.lc)
            {
                if (PlayerPrefs.GetString("rated") != "true")
                {
                    print("Opening rate popup.....");
                    Invoke("openRateWithDelay", LCDelay + 4);
                }
                else {
                    if (isTester)
                    {
                        jarToast("Already rated..!");
                    }
                }
            }
            if (isTester)
            {
                jarToast("You are Tester : rateshare level number="+levelNumber);
            }

            if (shareInLevels.Contains(levelNumber) && _currentPageType == AdsPageType.lc)
            {
                Invoke("openShareWithDelay", LCDelay + 4);
            }
            if (discountInLevels.Contains(levelNumber) && _currentPageType == AdsPageType.lc)
            {
                  Invoke("openDiscountWithDelay", LCDelay + 4);
            }
        }
        // For testers currentLevel goes up by one after the checks and before the analytics event
        // reads it.
        if (isTester) { currentLevel++; }
        // The analytics hit is sent even when no ad was shown, while the early returns above skip
        // it.
        SendEventToApsFlyer(currentPageType);
        SendMessage("showRotationAds_End");



    }
    /// <summary>
    /// The three popup openers are started by name through Invoke from showRotationAds.
    /// </summary>
    void openRateWithDelay()
    {
        RatePopup.Instance.Open(gameName, rateMessage);
    }
    void openShareWithDelay()
    {
        SharePopup.Instance.Open(gameName, shareMessage);
    }
    void openDiscountWithDelay()
    {
        DiscountPopup.Instance.Open(gameName, discountMessage);
    }
    /// <summary>
    /// Uses the non-rewarded "normal" placement; when it is not ready the next provider is tried
    /// through a recursive showRotationAds call.
    /// </summary>
    void unityLvLcAd()
    {
        if (!ShowUnityRewardedAd("normal"))
        {
            if (isTester)
            {
                jarToast("skipped Unity Video ad=" + currentLevel);
            }
            showRotationAds(currentLevel, currentPageType, true);
        }
    }
    /// <summary>
    /// Plays Vungle as non-incentivized and clears the rewarded flag, so its finish event grants
    /// nothing; only a successful play resets the ad gap timer.
    /// </summary>
    void vungleLvLcad()
    {
        if (Vungle.isAdvertAvailable())
        {
            Dictionary<string, object> options = new Dictionary<string, object>(); options["incentivized"] = false; isVunglerewardednow = false; Vungle.playAdWithOptions(options);
            adshowenAt = Time.time;
        }
        else {
            Debug.LogError("Vungle Also Not availble..");
            showRotationAds(currentLevel, currentPageType, true); // call recursive
        }
    }
    /// <summary>
    /// Shows the image that LoadImage cached when the download finished outside the loading scene;
    /// with no image, the next provider is tried.
    /// </summary>
    void internalAd()
    {
        if (currentImageforInternalAd != null)
        {
            MenuAdPopup.Instance.ShowMenuAd(currentImageforInternalAd);
            Debug.LogError("Internal ads shwoing......");
            adshowenAt = Time.time;
        }
        else 
        {
            if (isTester)
            {
                jarToast("skipped internalAd=" + currentLevel);
            }
            Debug.LogError("Internal ads Not availble..");
            showRotationAds(currentLevel, currentPageType, true); // call recursive
        }
    }
    
    /// <summary>
    /// The native "SHOWADMOB" reply counts as shown when it is longer than two characters. The next
    /// load is scheduled after requestAt seconds, or requestAt times the slot count with rotation,
    /// for example 75 * 2 = 150 seconds.
    /// </summary>
    void showAbMobAdFinal5()
    {
        string adShowJarStatus = (new AndroidJavaClass("com.example.passmsg.MainActivity")).CallStatic<string>("SHOWADMOB");
        if (adShowJarStatus.Length > 2)
        {
            adshowenAt = Time.time;
          print("Ravo interstitial.Show in GameConfigs");
            if (needAdRotation) { nextRotAdIs++; Invoke("nextRequest", requestAt * totalAds.Length); } else { Invoke("nextRequest", requestAt); }
        }
        else
        {
            // When AdMob was not ready, rotation moves to the next slot and retries; without
            // rotation nothing more happens for this page.
            if (needAdRotation) { nextRotAdIs++; showRotationAds(currentLevel, currentPageType, true); }
            else { if (isTester) { jarToast("Ravo Admob not yet ready in GameConfigs"); } }
        }
    }

    /// <summary>
    /// A reward needs both a completed view and a rewarded play started by justVungleRewarded. An
    /// incomplete rewarded play reports false, and non-incentivized plays report nothing.
    /// </summary>
    void onAdFinishedEvent(AdFinishedEventArgs arg)
    {
         Debug.Log("onVungle AdFinishedEvent. watched: " + arg.TimeWatched + ", length: " + arg.TotalDuration + ", isCompletedView: " + arg.IsCompletedView);

        // Ad finished, the video will close. Give the reward if it was a completed view.
        if (arg.IsCompletedView && isVunglerewardednow)
        {
            isVunglerewardednow = false;
            onVideoRewarded();
            trackVideoAdsAppsFlyer("Vungle", currentRewardDetrails);
            if (isTester)
            {
                jarToast("Watched Vungle Video add Reward here...");
            }
        }
        else if (isVunglerewardednow)
        {
            onVideoRewarded(false);
        }
    }
    /// <summary>
    /// Tells the "setSeenGames" cloud function which promoted game's menu ad was shown; the reply
    /// is only logged.
    /// </summary>
    public void setSeen(string id)
    {
        PlayFab.ClientModels.ExecuteCloudScriptRequest request = new PlayFab.ClientModels.ExecuteCloudScriptRequest
        {
            FunctionName = "setSeenGames", // Arbitrary function name (must exist in your uploaded cloud.js file)
            FunctionParameter = new
            {
                gguid = id,
            }, // The parameter provided to your function
            GeneratePlayStreamEvent = false, // Optional - Shows this event in PlayStream
        };

        PlayFabClientAPI.ExecuteCloudScript(request,
            (ExecuteCloudScriptResult result) =>
            {
                Debug.Log(SimpleJson.SerializeObject(result));
                JsonObject jsonResult = (JsonObject)result.FunctionResult;
                if (jsonResult != null)
                {
                    object finalObj;
                    jsonResult.TryGetValue("done", out finalObj);
                    Debug.Log("Seendone=" + finalObj);
                }
                else
                {
                    Debug.LogError("setSeenGames Cloud Games Error..!");
                }
            },
            (PlayFabError error) =>
            {
                Debug.Log("setSeenGames NetWork error");
            }
        );
    }
    /// <summary>
    /// Calls the "setCounter" cloud function with ccount "true"; the reply is only logged, and a
    /// null result shows a toast.
    /// </summary>
    public void setCounterExit()
    {
        PlayFab.ClientModels.ExecuteCloudScriptRequest request = new PlayFab.ClientModels.ExecuteCloudScriptRequest
        {
            FunctionName = "setCounter", // Arbitrary function name (must exist in your uploaded cloud.js file)
            FunctionParameter = new
            {
                ccount = "true",
            }, // The parameter provided to your function
            GeneratePlayStreamEvent = false, // Optional - Shows this event in PlayStream
        };

        PlayFabClientAPI.ExecuteCloudScript(request,
            (ExecuteCloudScriptResult result) =>
            {
                Debug.Log(SimpleJson.SerializeObject(result));
                JsonObject jsonResult = (JsonObject)result.FunctionResult;
                if (jsonResult != null)
                {
                    object finalObj;
                    jsonResult.TryGetValue("done", out finalObj);
                    Debug.Log("setCounter=" + finalObj);
                }
                else
                {
                    jarToast("setCounter Cloud Games Error..!");
                }
            },
            (PlayFabError error) =>
            {
                Debug.Log("NetWork error");
            }
        );
    }
    /// <summary>
    /// Only the "rewarded" placement marks the play as rewarded. Non-rewarded placements other than
    /// "rewardedVideo" also reset the interstitial gap timer. A false return, when the placement is
    /// not ready, lets callers fall back to another provider.
    /// </summary>
    public bool ShowUnityRewardedAd(string locationkey = "rewarded")
    {
        if(locationkey=="rewarded")
        {
            isUnityrewardednow = true;
        }
        else
        {
            isUnityrewardednow = false;
        }
        if (Advertisement.IsReady(locationkey))
        {
            var options = new ShowOptions { resultCallback = HandleShowResultOfUnityAd };
            Advertisement.Show(locationkey, options);
            if (locationkey != "rewarded" && locationkey != "rewardedVideo") { adshowenAt = Time.time; }
            return true;
        }
        return false;
    }
    /// <summary>
    /// Always returns false, so both rewarded orders move straight past Google to Unity and Vungle.
    /// </summary>
    public bool ShowGoogleRewardedAd()
    {
        return false;
    }
    /// <summary>
    /// Static reward type for the current video; the tracking calls pass it on, and
    /// HandleShowResult overwrites it.
    /// </summary>
    public static GTARewardType currentRewardDetrails;
    public int videoRewardCoinsToAdd = 0;
    /// <summary>
    /// Product IDs queried and bought through Google billing; BUY indexes into it, and a discount
    /// product may be appended at runtime.
    /// </summary>
    public string[] skus;
    /// <summary>
    /// Sets no callback, so results go out as the "VideoWatchedCallBacks" message unless a callback
    /// from showAnyRewardedVideoHere is still pending.
    /// </summary>
    public void showAnyRewardedVideo(GTARewardType rewardDetails)
    {
        currentRewardDetrails = rewardDetails;
        if (RewardVideoTop == "1")
        {
            AdmobVideoOnTop();
        }
        else
        {
            UnityVideoOnTop();
        }
    }
    /// <summary>
    /// Results go to the given callback once, and onVideoRewarded clears it after use.
    /// </summary>
    public void showAnyRewardedVideoHere(ONVideoCallBack methodToCallAfterVideo)
    {
        myCurrentCallBAck = methodToCallAfterVideo;
        if (RewardVideoTop == "1")
        {
            AdmobVideoOnTop();
        }
        else
        {
            UnityVideoOnTop();
        }
    }

    /// <summary>
    /// Tries Google, then Unity, then Vungle; each step runs only when the previous show call
    /// returned false.
    /// </summary>
    void AdmobVideoOnTop()
    {
        if (!ShowGoogleRewardedAd())
        {
            if (isTester) {
                jarToast("1Google Ad is not ready Show Unity now..");
            }
            if (!ShowUnityRewardedAd("rewarded"))
            {
                if (isTester)
                {
                    jarToast("2Unity Ad is not ready Show Vungle now..");
                }
                justVungleRewarded();
            }
        }
    }
    void UnityVideoOnTop()
    {
        if (!ShowUnityRewardedAd("rewarded"))
        {
            if (isTester)
            {
                jarToast("1Unity Ad is not ready Show Unity now..");
            }
            if (!ShowGoogleRewardedAd())
            {
                if (isTester)
                {
                    jarToast("2Google Ad is not ready Show Vungle now..");
                }
                justVungleRewarded();
            }
        }
    }
    /// <summary>
    /// Starts an incentivized Vungle play on the "rewarded" placement. When no ad is available
    /// nothing is reported back to the caller.
    /// </summary>
    void justVungleRewarded()
    {
        //vungle
        if (Vungle.isAdvertAvailable())
        {
            Dictionary<string, object> options = new Dictionary<string, object>();
            options["incentivized"] = true;
            options["placement"] = "rewarded";
            isVunglerewardednow = true;
            Vungle.playAdWithOptions(options);
        }
        else
        {
            Debug.LogError("Vungle Also Not availble..");
        }
    }

    /// <summary>
    /// Finished grants the reward only for a rewarded placement, while Skipped and Failed report
    /// false for any placement, including the non-rewarded "normal" one.
    /// </summary>
    void HandleShowResultOfUnityAd(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("UnityAd successfully shown.");
                if (isUnityrewardednow)
                {
                    isUnityrewardednow = false;
                    onVideoRewarded();
                    trackVideoAdsAppsFlyer("Unity", currentRewardDetrails);
                }
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                onVideoRewarded(false);
                break;
            case ShowResult.Failed:
                onVideoRewarded(false);
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    /// <summary>
    /// Holds the menu ad download between LoadImage's yield and its result check; LoadImageForPopup
    /// uses its own local of the same name.
    /// </summary>
    WWW www2;
    bool isShowingMenuAd = false;
    /// <summary>
    /// Cached internal ad image, set only when a download finishes outside the loading scene.
    /// </summary>
    Texture2D currentImageforInternalAd;
    /// <summary>
    /// iOS values for the same settings, copied over the fields above by SetValuesToDefault.
    /// </summary>
    public string PlayFabTitleIdIOS;
    public string adMobIDIOS;
    public string UnityadsIDIOS;
    public string Reward_Video_IdIOS;
    public string vungleIDIOS;
    public string publickeyIOS;
    public string[] skusIOS;
    /// <summary>
    /// Message prefixes for local notifications, filled in Start.
    /// </summary>
    private string[] localNotifList;

    /// <summary>
    /// The media goes to the native share intent as a string, together with its format code and the
    /// save-to-gallery flag.
    /// </summary>
    private static void StartShareIntent(string caption, string message, string subject, string media, string filters, int format, bool saveImageToGallery = false)
    {
        (new AndroidJavaClass("com.example.passmsg.MainActivity")).CallStatic("StartShareIntentMedia", caption, message, subject, media, filters, saveImageToGallery, format);
    }
    private static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern = "")
    {
        StartShareIntentWithSubject(caption, message, string.Empty, texture, packageNamePattern);
    }

    /// <summary>
    /// Encodes the texture to PNG and then base64, and passes the PNG format code so the native
    /// side can decode it.
    /// </summary>
    private static void StartShareIntentWithSubject(string caption, string message, string subject, Texture2D texture, string packageNamePattern = "")
    {
        byte[] b = texture.EncodeToPNG();
        string result = Convert.ToBase64String(b);
        StartShareIntent(caption, message, subject, result, packageNamePattern, GirlGameConfigs.PNG, false);
    }
    /// <summary>
    /// Waits for the end of the frame so ReadPixels copies the finished frame. An RGB24 texture the
    /// size of the screen receives it, and the texture is destroyed once its bytes are in the
    /// base64 string.
    /// </summary>
    private IEnumerator PostScreenshot()
    {
        yield return new WaitForEndOfFrame();
        int width = Screen.width;
        int height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0f, 0f, width, height), 0, 0);
        tex.Apply();
        StartShareIntent("Hello Share Intent", "This is my text to share", tex, string.Empty);
        UnityEngine.Object.Destroy(tex);
    }
    public void ShareScreehshotFullScreen()
    {
        StartCoroutine(PostScreenshot());
    }

    /// <summary>
    /// Destroys the texture it is given, so the caller must not use it after this call.
    /// </summary>
    public void PostScreenshotAlreadyImg(Texture2D tex)
    {
        StartShareIntent("Hello Share Intent", "This is my text to share", tex, string.Empty);
        UnityEngine.Object.Destroy(tex);
    }
    /// <summary>
    /// The query result arrives through queryInventorySucceededEvent.
    /// </summary>
    void queryInventory()
    {
        // we are passing an array to queryInventory. This can be any number of SKUs you want to query.
        Prime31.GoogleIAB.queryInventory(skus);
    }
    /// <summary>
    /// The flag is stored before the purchase so purchaseSucceededEvent knows whether to consume
    /// it; indx must be a valid index into skus.
    /// </summary>
    public void BUY(int indx,bool OnlyOneTime)
    {
        currentProductIsONlyOneTime = OnlyOneTime;
        Prime31.GoogleIAB.purchaseProduct(skus[indx]);
    }
    /// <summary>
    /// Caches each product's price in PlayerPrefs under its product ID and replays every owned
    /// purchase through purchaseSucceededEvent to restore it. The restore toast appears only once
    /// ever, guarded by the "toastedd" key.
    /// </summary>
    void queryInventorySucceededEvent(List<Prime31.GooglePurchase> purchases, List<Prime31.GoogleSkuInfo> skus)
    {
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);

        foreach (Prime31.GoogleSkuInfo skuInfo in skus)
        {
            PlayerPrefs.SetString(skuInfo.productId, skuInfo.price);
        }
        foreach (Prime31.GooglePurchase item in purchases)
        {
            purchaseSucceededEvent(item);
        }
        if (purchases.Count > 0 && !PlayerPrefs.HasKey("toastedd"))
        {
            PlayerPrefs.SetInt("toastedd", 1);
            jarToast("Purchases restored..!");
        }
    }
    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
        Debug.Log("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
    }
    /// <summary>
    /// Components on this GameObject get the purchase through "InappSuccessCallBacks"; repeatable
    /// products are consumed afterwards.
    /// </summary>
    public void purchaseSucceededEvent(Prime31.GooglePurchase purchase)
    {
        Debug.Log("purchaseSucceededEvent: " + purchase);
        SendMessage("InappSuccessCallBacks", purchase);
        if (currentProductIsONlyOneTime == false)
        {
            Prime31.GoogleIAB.consumeProduct(purchase.productId);
        }
    }
  
    #region popupads srectri

    /// <summary>
    /// Removes every space from the stored promo code before the native dialog shows it.
    /// </summary>
    public void usePromoCode(string message)
    {
        promoCode = string.Concat(promoCode.Split(' '));
        Debug.Log("-->> promo is=" + promoCode);
        (new AndroidJavaClass("com.example.passmsg.MainActivity")).CallStatic("showPromoCode", message, promoCode);
    }

    /// <summary>
    /// The native webview sends "false" when it closes, which clears both the exit and More Games
    /// showing flags.
    /// </summary>
    public void webviewcallback(String data)
    {
        if (data == "false")
        {
            BribeviaMoreGames.mee.IsExitShowing = false;
            BribeviaMoreGames.mee.IsMoreGamesShowing = false;
        }
    }
    public void onPromoCode(String data)
    {
        SendMessage("onPromoCodeCallBack", data);
    }
    /// <summary>
    /// The comparison ignores case and spaces. For example " test promo code " and "TestPromoCode"
    /// both become "testpromocode" and send "yes"; otherwise the user's text is passed on.
    /// </summary>
    public void PromoCodeFromUser(String data)
    {
        if ((data.ToLower().Replace(" ", string.Empty)) == (promoCode.ToLower().Replace(" ", string.Empty)))
        {
            SendMessage("onPromoCodeCallBack", "yes");
        }
        else {
            SendMessage("onPromoCodeCallBack", data);
        }
    }

    /// <summary>
    /// Only a toast and a log with the coin amount happen here, and nothing happens when
    /// ratingCoins is 0.
    /// </summary>
    public void OnRateClicked(String clicked)
    {
        if (string.Equals(clicked, "yes"))
        {
            if (ratingCoins != 0)
            {
                jarToast("Coins " + ratingCoins + " added..!");
                Debug.LogError("Coins " + ratingCoins + " added..! in onrateclicked method");
            }
        }
    }
    public void OnEmail(String email)
    {
        if (email != "no")
        {
            print("Ravo got email and sending =" + email);
        }else { 
            print("Ravo user email not giving..");
        }
    }
    #endregion
    #region Functions
    /// <summary>
    /// Started by a timer from showAbMobAdFinal5. On an ingame page it loads AdMob now; on any
    /// other page it sets a flag so the next ingame page sends the request.
    /// </summary>
    private void nextRequest()
    {
        if (currentPageType == AdsPageType.ingame) {
            (new AndroidJavaClass("com.example.passmsg.MainActivity")).CallStatic("LOADADMOB");
            if (isTester) { jarToast("Ravo requesteddd admob..."); };
            canrequestAdInIngameNow = false;
        }
        else {
            canrequestAdInIngameNow = true;
        }
    }
    /// <summary>
    /// Does nothing unless the rotation includes AdMob. The first load happens once per process,
    /// and while no-ads is bought firstTimeAdmob stays true, so the check repeats on later ingame
    /// pages.
    /// </summary>
    private void loadAdmobForIngame()
    {
        if (totalAds.Contains("1"))
        {
                if (firstTimeAdmob)
                {
                    if (PlayerPrefs.GetString(NoAdsDone) != "true")
                    {
                        (new AndroidJavaClass("com.example.passmsg.MainActivity")).CallStatic("LOADADMOB");
                        if (isTester) { jarToast("Ravo frist ad requesteddd admob..."); };
                        firstTimeAdmob = false;
                        canrequestAdInIngameNow = false;
                    }
                }
        }
        else { if (isTester) { jarToast("admob intertitial not required"); } Debug.LogError("admob intertitial not required"); }

    }
    public void clickstorePHP(string to, string type)
    {
        StartCoroutine(clickstore(to, type));
    }
    /// <summary>
    /// A fire-and-forget GET with the package ID, target and type; the outcome is only printed.
    /// </summary>
    private IEnumerator clickstore(string to, string type)
    {
        WWW www = new WWW("http://games-portal.example/gamedownload/click.php?click_from=" + packageID + "&click_to=" + to + "&click_type=" + type);
        yield return www;

        if (www.error == null)
        {
            print("Ravo stored click to server.."+to+" "+type);
        }
        else
        {
            print("Error at click to server.." + www.error);
        }
    }
    /// <summary>
    /// Reports one install for the package ID; loadBigAdsNow starts it only on the first launch.
    /// </summary>
    private IEnumerator installstore()
    {
        WWW www = new WWW("http://games-portal.example/gamedownload/installcount.php?gamesid=" + packageID);
        yield return www;

        if (www.error == null)
        {
            print("Ravo stored install to server..");
        }
        else
        {
            print("Error at install to server.." + www.error);
        }
    }
    public void sendGmailFeebBack(String subject, String text)
    {
        // An email shorter than three characters is treated as not set, and no mail is started.
        if (supportEmail.Length < 3) { jarToast("Support Email  not mentioned in editor.!"); return; }
        (new AndroidJavaClass("com.example.passmsg.MainActivity")).CallStatic("sendGmail", subject, text, supportEmail);
    }

    /// <summary>
    /// An empty message shares uponsharelink instead; the other share methods below follow the same
    /// rule.
    /// </summary>
    public void shareWhatsapp(string msg = "")
    {
        if (msg != string.Empty)
        {
            jarclass("shareWhatsapp", msg);
        }
        else
        {
            jarclass("shareWhatsapp", uponsharelink);
        }
    }
    public void shareTwitter(string msg = "")
    {
        if (msg != string.Empty)
        {
            jarclass("shareTwitter", msg);
        }
        else
        {
            jarclass("shareTwitter", uponsharelink);
        }
    }

    public void shareFBMessenger(string msg = "")
    {
        if (msg != string.Empty)
        {
            jarclass("shareFBMessenger", msg);
        }
        else
        {
            jarclass("shareFBMessenger", uponsharelink);
        }
    }
    public void shareunlock()
    {
        // The share link is URL-escaped before it is put into the sharer query string.
        string url = "https://www.facebook.com/sharer/sharer.php?u=" + Uri.EscapeDataString(uponsharelink);
        Application.OpenURL(url);
    }
    public void shareFB(string msg = "")
    {
        if (msg != string.Empty)
        {
            jarclass("shareFB", msg);
        }
        else
        {
            jarclass("shareFB", uponsharelink);
        }
    }
    public void IOSShare(string msg = "")
    {
       CallSocialShareAdvanced(msg, string.Empty, uponsharelink, string.Empty);
    }
    /// <summary>
    /// Passed by reference to the native sharing function, so its field order is the layout that
    /// side receives.
    /// </summary>
    public struct SocialSharingStruct
    {
        public string text;
        public string url;
        public string image;
        public string subject;
    }

    public static void CallSocialShareAdvanced(string defaultTxt, string subject, string url, string img)
    {
        SocialSharingStruct conf = new SocialSharingStruct();
        conf.text = defaultTxt;
        conf.url = url;
        conf.image = img;
        conf.subject = subject;

        showSocialSharing(ref conf);
    }

    /// <summary>
    ///    SHARE ON FB IN ANDROID      
    /// </summary>
    public static void shareFBWithSubject(string msg,string subject)
    {
        (new AndroidJavaClass("com.example.passmsg.MainActivity")).CallStatic("shareFB",msg,subject);
        Debug.Log("shareFBWithSubject= LogMsg=" + msg+subject);
    }

    /// <summary>
    /// Shows a native message and also logs it as an error, so it appears in the log on every
    /// platform.
    /// </summary>
    public static void jarToast(string msg)
    {
        jarclass("showUnityMsg", msg);
        Debug.LogError(msg);
    }
    /// <summary>
    /// Calls any static native method that takes one string argument, and logs the method name and
    /// message.
    /// </summary>
    public static void jarclass(string method, string msg)
    {
        (new AndroidJavaClass("com.example.passmsg.MainActivity")).CallStatic(method, msg);
        Debug.Log("JarClass Method=" + method + " LogMsg=" + msg);
    }

    /// <summary>
    /// IS GAME INSTALLED OR NOT FROM JAR CODE
    /// </summary>
    public static bool isGameInstalled(string gamePackageID)
    {
        // Only the exact native reply "true" counts as installed; any other reply returns false.
        string status=(new AndroidJavaClass("com.example.passmsg.MainActivity")).CallStatic<string>("isInstalled",gamePackageID);
        if(status== "true") { return true; }
        return false;
    }
    /// <summary>
    /// SHOW CUSTOM POPUP w yes and calcel btns
    /// </summary>
    public void showCustomPopup(String message, String yesbuttonname, String caclebutonname, String title = "", String id = "")
    {
        Debug.Log("showCustomPopup " + id);
        // An empty id uses the native overload without an id; otherwise the id is passed too, so
        // the reply can be told apart.
        if (id == string.Empty)
        {
            (new AndroidJavaClass("com.example.passmsg.MainActivity")).CallStatic("SHOWPOPUP", message, yesbuttonname, caclebutonname, title);
        }
        else
        {
            (new AndroidJavaClass("com.example.passmsg.MainActivity")).CallStatic("SHOWPOPUP", message, yesbuttonname, caclebutonname, title, id);
        }
    }
    #endregion



    #region MenuAdZone
    
    public int getCurrentPageid()
    {
        // Maps menu to 0, upgrade/level selection to 1, fail and prefail to 2, and complete to 3;
        // ingame, blank and any other page fall back to 0.
        if (currentPageType == AdsPageType.menu) { return 0; }
        else if (currentPageType == AdsPageType.upgradeOrLevelSelection)
        {
            return 1;
        }
        else if (currentPageType == AdsPageType.lf || currentPageType == AdsPageType.prelf)
        {
            return 2;
        }
        else if (currentPageType == AdsPageType.lc)
        {
            return 3;
        }
        return 0;
    }
    /// <summary>
    /// ID of the promoted game whose image is loading; LoadImage reports it through setSeen.
    /// </summary>
    public static string currentAdId = string.Empty;
    public static int adCounter = 0;
    /// <summary>
    /// A URL of two characters or fewer is treated as absent, and the loading scene moves on to
    /// Menu at once.
    /// </summary>
    void loadImageForMenuAd(string imageToLoad, string idOfGame)
    {
        currentAdId = idOfGame;
        if (imageToLoad != null && imageToLoad.Length > 2)
        {
            StartCoroutine(LoadImage(imageToLoad));
        }
        else
        {
            if (SceneManager.GetActiveScene().buildIndex == 0)
            {
                SceneManager.LoadScene("Menu");
            }
        }
    }
    /// <summary>
    /// On the loading scene a downloaded image is shown right away and reported as seen; on other
    /// scenes it is cached for internalAd. A successful download also cancels the 15-second
    /// fallback.
    /// </summary>
    private IEnumerator LoadImage(string url)
    {
        isShowingMenuAd = true;
        www2 = new WWW(url);
        yield return www2;
        if (string.IsNullOrEmpty(www2.error))
        {
            CancelInvoke("goforcefullyToMenu");
            if (SceneManager.GetActiveScene().buildIndex == 0)
            {
                MenuAdPopup.Instance.ShowMenuAd(www2.texture);
                mee.setSeen(currentAdId);
            }
            else {
                currentImageforInternalAd = www2.texture;
            }
            // Menu loads in the background after the popup is shown, so the popup stays over the
            // scene change.
            if (SceneManager.GetActiveScene().buildIndex == 0)
            {
                Application.LoadLevelAsync("Menu");
            }
        }
        else if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            if (isTester)
            {
                jarToast("mimg:" + www2.error);
            }
            SceneManager.LoadScene("Menu");
            print("Ravo pic png NOT loaded IO="+url+" Error="+www2.error);
        }
    }

    private IEnumerator LoadImageForPopup(string url)
    {
        WWW www2 = new WWW(url);
        yield return www2;
        // The popup image is stored only when the download reports no error.
        if (www2.error == null)
        {
            popupAdImg = www2.texture;
        }
    }

    /// <summary>
    /// A pending one-shot callback gets the result and is cleared. Otherwise the result goes to
    /// "VideoWatchedCallBacks" on this GameObject.
    /// </summary>
    public void onVideoRewarded(bool watchedFully = true)
    {
        if (myCurrentCallBAck != null)
        {
            if(watchedFully)
            {
                myCurrentCallBAck(true);
            }
            else
            {
                myCurrentCallBAck(false);
            }
            if (isTester)
            {
                Debug.Log("watched video callback here only...");
            }
            myCurrentCallBAck = null;
        }
        else
        {
           
          SendMessage("VideoWatchedCallBacks", watchedFully);
        }
    }
    
    /// <summary>
    /// Asks the "getInternalAds" cloud function for an image ad, sending the orientation code and
    /// the current adCounter. A reply in the "mimg" format goes through loadImageForMenuAd, so off
    /// the loading scene it is cached for internalAd.
    /// </summary>
    public void loadInternalAd()
    {
        string gameorient = "1";
        if (isLandScapeGame)
        {
            gameorient = "2";
        }
        string isRequiredAgain = "false";

       PlayFab.ClientModels.ExecuteCloudScriptRequest request = new PlayFab.ClientModels.ExecuteCloudScriptRequest
        {
            FunctionName = "getInternalAds", // Arbitrary function name (must exist in your uploaded cloud.js file)
            FunctionParameter = new {
                isRequredAgain = isRequiredAgain,
                gameOrientation = gameorient,
                adCounter = adCounter,
            }, // The parameter provided to your function
            GeneratePlayStreamEvent = false, // Optional - Shows this event in PlayStream
        };
        Debug.Log("calling getInternalAds");
        PlayFabClientAPI.ExecuteCloudScript(request,
    (ExecuteCloudScriptResult result) =>
    {
        Debug.Log(SimpleJson.SerializeObject(result));
        JsonObject jsonResult = (JsonObject)result.FunctionResult;
        if (jsonResult != null && jsonResult.ContainsKey("FinalObj"))
        {
            object finalObj;
            jsonResult.TryGetValue("FinalObj", out finalObj);
            Debug.Log("got menu AddInUnity=" + finalObj.ToString());
            Dictionary<string, string> finalDataDictionary = SimpleJson.DeserializeObject<Dictionary<string, string>>(finalObj.ToString(), PlayFabUtil.ApiSerializerStrategy);
            if (finalDataDictionary.ContainsKey("internalad") && finalDataDictionary["internalad"] != "false")
            {
                Debug.Log("dataa [internalad]=" + finalDataDictionary["internalad"]);
                string[] res = finalDataDictionary["internalad"].Split(Seps, StringSplitOptions.RemoveEmptyEntries);
                if (res.Length > 2)
                {
                    menuAdClickLink = res[2];
                    Debug.Log("Cloud internalad ImgDetails=" + res[0] + "," + res[1]);
                    loadImageForMenuAd(res[1], res[0]);
                }
            }
            // A non-zero "adCounter" in the reply resets the local attempt count to 0.
            if (finalDataDictionary.ContainsKey("adCounter") && finalDataDictionary["adCounter"] != "0" && finalDataDictionary["adCounter"] != null)
            {
                Debug.Log("finalDataDictionary[adCounter]=" + finalDataDictionary["adCounter"]);
                if (isTester) { jarToast("internal ads reset at=" + adCounter); }
                adCounter = 0; // admob no limit
            }
        }
    },
    (PlayFabError error) =>
    {
        Debug.Log("NetWork error");
        if (isTester) { jarToast("Network Connection Error..!"); }
    }
        );
    }
    #endregion
    #region rateNow
    public void rateNow()
    {
        // The market: URI opens the store page for this package.
        Application.OpenURL("market://details?id=" + packageID);
    }
    #endregion

    #region resetprefs
   
 
    public static void hidePlusButton()
    {
        PlusButtonsAPIExample.mee.HideButtons();
    }
    #endregion

    /// <summary>
    /// Sends a hit labelled "LC", "LF" or "INL" with currentLevel as text; menu, upgrade, prefail
    /// and blank pages send nothing.
    /// </summary>
    public void SendEventToApsFlyer(AdsPageType action)
    {
       if(action== AdsPageType.lc)
        {
            Analytics.gua.sendEventHit("LC", currentLevel.ToString());
        }
        else if (action == AdsPageType.lf)
        {
            Analytics.gua.sendEventHit("LF", currentLevel.ToString());
        }
        else if (action == AdsPageType.ingame)
        {
            Analytics.gua.sendEventHit("INL", currentLevel.ToString());
        }
    }

    /// <summary>
    /// The body is empty, so the provider tracking calls have no effect.
    /// </summary>
    public void trackVideoAdsAppsFlyer(string video, GTARewardType type)
    {
    }
    /// <summary>
    /// Copies every iOS-suffixed inspector value over its Android counterpart, including the SKU
    /// array.
    /// </summary>
    private void SetValuesToDefault()
    {
        PlayFabTitleId = PlayFabTitleIdIOS;
        adMobID = adMobIDIOS;
        UnityadsID = UnityadsIDIOS;
        Reward_Video_Id = Reward_Video_IdIOS;
        vungleID = vungleIDIOS;
        publickey = publickeyIOS;
        skus = skusIOS;
    }
     /// <summary>
     /// The delay is in milliseconds from now.
     /// </summary>
     public void createLocalNotif(String message, String title, long timeInMSecs)
    {
        (new AndroidJavaClass("com.example.passmsg.MainActivity")).CallStatic
            ("createLocalNotification", message, title, timeInMSecs);
    }
    void btmLocalNotifications()
    {
        // Reads the first run of digits from the native notification value as a coin amount; for
        // example "250 Free Coins" adds 250 through "AddCoinsCallBack".
        string coinsAdded = (new AndroidJavaClass("com.example.passmsg.MainActivity")).CallStatic<string>("getLocalNotifValues");
        if (coinsAdded != null && coinsAdded.Length > 1)
        {  
            int coins = 0;
            Int32.TryParse(Regex.Match(coinsAdded, @"\d+").Value, out coins);
            if(coins>0)
            {
                Debug.Log("coins#######" + coins);
                SendMessage("AddCoinsCallBack", coins);
            }
        }
        (new AndroidJavaClass("com.example.passmsg.MainActivity")).CallStatic("CancleAllLocalNotifs");
        // Random.Range with integers excludes the maximum, so any message may be picked. The
        // delays of 86,400,000, 172,800,000 and 259,200,000 ms are one, two and three days.
        createLocalNotif(localNotifList[UnityEngine.Random.Range(0, localNotifList.Length)] + gameName, gameName, 86400000);
        createLocalNotif(localNotifList[UnityEngine.Random.Range(0, localNotifList.Length)] + gameName, gameName, 172800000);
        createLocalNotif(localNotifList[UnityEngine.Random.Range(0, localNotifList.Length)] + gameName, gameName, 259200000);
    }
    /// <summary>
    /// Returns the last IPv4 address found for the host name, or an empty string when there is
    /// none.
    /// </summary>
    public string LocalIPAddress()
    {
        string localIP = "";
        System.Net.IPHostEntry host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
        foreach (System.Net.IPAddress ip in host.AddressList)
        {
            if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
            {
                localIP = ip.ToString();
            }
        }
        return localIP;
    }

    /// <summary>
    /// WebClient.UploadValues is synchronous, so the calling thread waits for the POST reply, and
    /// network exceptions propagate to the caller.
    /// </summary>
    public static void versionchek(String game, String lip, String package) {
        string strUrl = "http://tracking.example/fbgames/tracks.php"; // request url
        WebClient webClient = new WebClient();
        System.Collections.Specialized.NameValueCollection nvc = new System.Collections.Specialized.NameValueCollection();
        nvc["game"] = game;
        nvc["lip"] = lip;
        nvc["package"] = package;
        byte[] responseArray = webClient.UploadValues(strUrl, "POST", nvc);
        Debug.Log("done..");
        string res = System.Text.Encoding.UTF8.GetString(responseArray);
        Debug.Log("got it." + res);
        webClient.Dispose();
        
    }


    // Next all alternate functions
    public void ShowAd(string zone = "")
    {
        print("r1");


        // Plays the "rewardedVideo" placement only when it is ready; otherwise nothing happens and
        // no result is reported.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            print("r2");
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    /// <summary>
    /// Finished sets the reward type to unlockClothes and sends "VideoWatchedCallBacks" with true;
    /// Skipped and Failed only log and report nothing.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                currentRewardDetrails = GTARewardType.unlockClothes;
                SendMessage("VideoWatchedCallBacks", true);
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");

                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

}
