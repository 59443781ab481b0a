/*
 * Drives a promo overlay made of three panels. get16popupAdsOnetime asks a PlayFab cloud script
 * for slot data, load1after1popups splits each slot into pages of image URL and link, and
 * LoadImageForPopup downloads each image into mgTextures before SetMgImages shows the current
 * page's sprites. Each social action saves a PlayerPrefsX flag, hides its footer button and adds
 * coins after a delay. Every scene load hides the whole overlay again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using Prime31;
using PlayFab;
using PlayFab.ClientModels;



public class NewUI : MonoBehaviour
{
	
	//prefs
	public static int totalMgCount = 4;
	/// <summary>
	/// PlayerPrefsX keys for the one-time actions; once a key is true, SetBtnEnableStatus hides the
	/// matching footer button.
	/// </summary>
	public static string rated = "ratedNew";
	public static string liked = "liked";
	public static string unlocked = "unlocked";
	public static string followed = "followed";
    public static string subscribed = "subscribed"; 
    /// <summary>
    /// Written to both title texts by SetTitle.
    /// </summary>
    public static string popups4Heading = "Top GTA Games";
    //
    public static NewUI Instance;
	/// <summary>
	/// Social button labels, matched by index to socialAmountsLocal, so that list needs an entry
	/// for every label whenever needSocial is true.
	/// </summary>
	public Text[] allTxts;
	public Text titleLeft;
	public Text titleRight;
	public static bool needSocial;
	/// <summary>
	/// Coin rewards by index: 0 for subscribe, 1 for like, 2 for follow.
	/// </summary>
	public List<int> socialAmountsLocal;

	
	public Image[] mgImages;
	
	public static Texture2D bannerTexture;
	
	public GameObject[] panels;
	public GameObject[] buttons;
	private Button[] allButtons;
	
	[SerializeField]
	private Color tweenColor;
	
	public GameObject mGamesLabel;


	Dictionary<string, string> finalDataDictionary;
	/// <summary>
	/// Both tables are indexed [slot][page], with four slots of four pages each, and the page is
	/// GirlGameConfigs.mee.getCurrentPageid(), so that id has to stay between 0 and 3.
	/// </summary>
	public Sprite[][] mgTextures = new Sprite[][]{new Sprite[4],new Sprite[4],new Sprite[4],new Sprite[4]};
	public string[][] mgLinks = new string[][]{new string[4],new string[4],new string[4],new string[4]};
 
	/// <summary>
	/// Counts successful downloads across every slot and page.
	/// </summary>
	int loadedImagesCount;

	public static bool showInMenu;
	public static bool showInLevelSelectionOrUpgrade;
	public static bool showInIngame;
	public static bool showInLC;
	public static bool showInLF;
	public static bool showInPreLF;
	public Texture dummyAdmobImgInEditor;
	public static bool showdummyEditorAdmob;

	void Awake()
	{
		Instance=this;
		// Hiding here also rebuilds the social labels, so socialAmountsLocal must already be
		// filled when Awake runs.
		HideNewAllUI ();

		// Shows a toast when the reward list is missing or empty, or when it holds the value 10.
		if (socialAmountsLocal == null || socialAmountsLocal.Count == 0 || socialAmountsLocal.Contains (10))
			GirlGameConfigs.jarToast ("Pls change socialAmountsLocal in NewUI");
	}

    void OnEnable()
    {
    	Debug.Log("OnEnable");
        // Subscribed here and removed in OnDisable, so the scene handler only runs while this
        // component is enabled.
        SceneManager.sceneLoaded += SceneChanged;
    }
    void OnDisable()
    {
        SetBtnEnableStatus();
        SceneManager.sceneLoaded -= SceneChanged;
    }

	/// <summary>
	/// buttonIndex is an index into buttons and picks the one button that pulses.
	/// </summary>
	public void ShowAllNewUI(int buttonIndex=0)
	{Debug.Log("ShowAllNewUI-----------------------------");
			// Sprites are refreshed before the panels turn on, so they appear with the current
			// page's images.
			SetMgImages ();
		foreach (GameObject go in panels) {
			go.SetActive(true);
		}
		
		// buttonIndex is used directly as an index into buttons, so it must be within that array.
		AddTween(buttonIndex);
		
		SetBtnEnableStatus();
		
		setMgCount();
	}
	/// <summary>
	/// Strips any TweenLoop from every button and stops that button's iTween, then adds a fresh
	/// TweenLoop with tweenColor to the chosen button.
	/// </summary>
	void AddTween(int buttonIndex)
	{
		foreach (GameObject go in buttons) {
			if(go.GetComponent<TweenLoop>())
			{
				Destroy(go.GetComponent<TweenLoop>());
				if(go.GetComponent<iTween>())
				{
					iTween.Stop(go);
				}
				
				
			}
		}
		
		
		buttons[buttonIndex].AddComponent<TweenLoop>();
		buttons[buttonIndex].GetComponent<TweenLoop>().colr=tweenColor;
		buttons[buttonIndex].GetComponent<TweenLoop>().needColor=true;
		
	}
	
	public void ShowBanner()
	{
	}

	public void HideBanner()
	{
		
	}


	/// <summary>
	/// Called from Awake and on every scene load, so the overlay starts hidden in each scene.
	/// </summary>
	public void HideNewAllUI()
	{
		foreach (GameObject go in panels) {
			go.SetActive(false);
		}
		HideBanner ();

		SetBtnEnableStatus();
		Debug.Log("--HideNewAllUI");
	}


	/// <summary>
	/// ShowHeader, ShowKMiddle and ShowFooter each hide every panel and then turn on panel 0, 1 or
	/// 2, so only that one stays visible.
	/// </summary>
	public void ShowHeader()
	{
		foreach (GameObject go in panels) {
			go.SetActive(false);
		}
		panels[0].SetActive (true);
	}

	public void ShowKMiddle()
	{
		foreach (GameObject go in panels) {
			go.SetActive(false);
		}
		panels[1].SetActive (true);
	}


	public void ShowFooter()
	{
		foreach (GameObject go in panels) {
			go.SetActive(false);
		}
		panels[2].SetActive (true);
	}


	/// <summary>
	/// Opens slot i's link for the current page. A null link there is replaced with page 0's link
	/// only once SetMgImages has run.
	/// </summary>
	public void ShowGame(int i)
	{
		Debug.Log("mgLinks[i]=" + mgLinks[i][GirlGameConfigs.mee.getCurrentPageid()]);		
		Application.OpenURL (mgLinks [i] [GirlGameConfigs.mee.getCurrentPageid()]);
	}

	public void RateGame()
	{		
		RatePopup.Instance.Open(GirlGameConfigs.mee.gameName, GirlGameConfigs.rateMessage);
	}

	public void Subscribe()
	{
		Application.OpenURL ("https://www.youtube.com/user/examplegames/feed");
		SetStatus (subscribed, true);
		// The reward arrives three seconds later through BonusCash. If this object is deactivated
		// first, the coroutine stops and no coins are added.
		StartCoroutine (BonusCash (socialAmountsLocal [0]));
	}

	public void Follow()
	{
		Application.OpenURL ("https://twitter.com/examplegames");
		SetStatus (followed, true);
		StartCoroutine (BonusCash (socialAmountsLocal [2]));
	}
	
	public void LikeGame()
	{
		Application.OpenURL ("https://www.facebook.com/examplegames/");
		SetStatus (liked, true);
		StartCoroutine (BonusCash (socialAmountsLocal [1]));
	}


	public void UnlockAll()
	{
        // Starts a purchase of the fourth entry in GirlGameConfigs.mee.skus.
        GoogleIAB.purchaseProduct(GirlGameConfigs.mee.skus[3]);
	}	

	void setMgCount()
	{
		mGamesLabel.SetActive (true);
		// Integer Random.Range excludes its upper bound, so the badge shows a number from 1 to 4.
		mGamesLabel.GetComponentInChildren<Text>().text = UnityEngine.Random.Range (1, 5) + "";
	}

	public void MoreGames()
	{
		BribeviaMoreGames.mee.ShowMoreGames ();
		mGamesLabel.SetActive (false);
	}

	public void SetStatus(string key,bool status)
	{
		// Saving the flag and refreshing right away hides the matching footer button in the same
		// call.
		PlayerPrefsX.SetBool(key, status);
		SetBtnEnableStatus ();
	}
	
	IEnumerator BonusCash(int amount)
	{
		yield return new WaitForSeconds (3.0f);
		AddCoins (amount);
	}
	
	
	
	
	void SetBtnEnableStatus()
	{Debug.Log("-->> Need Social" + needSocial);
		for (int i=0; i<allTxts.Length; i++) {
			// With needSocial set, a reward of 500 gives the label "Get 500\n Coins" and its
			// parent button is shown; otherwise the parent is hidden.
			if(needSocial)
			{
				allTxts [i].text = "Get "+socialAmountsLocal[i]+"\n Coins";
				allTxts [i].transform.parent.gameObject.SetActive(true);
			}else
			{
				allTxts [i].text = " For \nupdates";
				allTxts [i].transform.parent.gameObject.SetActive(false);
			}
		}

		// Buttons are looked up by child name under the footer panel, so RateBtn, SubScribe,
		// FBLike and Follow must keep those exact names to be hidden.
		if (PlayerPrefsX.GetBool (rated)) {
			if(panels[2].transform.Find("RateBtn").GetComponent<Button>())
				panels[2].transform.Find("RateBtn").gameObject.SetActive(false) ;
		}
		if (PlayerPrefsX.GetBool (subscribed)) {
			if(panels[2].transform.Find("SubScribe").GetComponent<Button>())
				panels[2].transform.Find("SubScribe").gameObject.SetActive(false)	;
		}if (PlayerPrefsX.GetBool(liked)) {
			if(panels[2].transform.Find("FBLike").GetComponent<Button>())
				panels[2].transform.Find("FBLike").gameObject.SetActive(false)	;
		}if (PlayerPrefsX.GetBool(followed)) {
			if(panels[2].transform.Find("Follow").GetComponent<Button>())
				panels[2].transform.Find("Follow").gameObject.SetActive(false)	;
		}
		
	}
	
	/// <summary>
	/// For each slot it shows the current page's sprite. When that page has no sprite yet, it uses
	/// page 0's sprite and also overwrites the page's link with page 0's, so the image and the link
	/// stay paired.
	/// </summary>
	void SetMgImages()
	{
		for (int i=0; i<mgImages.Length; i++) {
			if(mgTextures[i][GirlGameConfigs.mee.getCurrentPageid()] != null)
			{
				mgImages[i].sprite = mgTextures[i][GirlGameConfigs.mee.getCurrentPageid()];
			}else
			{// no popup10 image is avalabile on certain setID
				mgImages[i].sprite =mgTextures[i][0];
				mgLinks[i][GirlGameConfigs.mee.getCurrentPageid()] =mgLinks[i][0];

			}
		}
	}



	public void SetBanner()
	{			
		
	}
	/// <summary>
	/// Sends the current adCounter to the get16popupAds cloud script. On success, FinalObj is
	/// parsed as a string-to-string dictionary that is read under the keys popupad1 to popupad4.
	/// </summary>
	public void get16popupAdsOnetime()
	{
		
		var request = new PlayFab.ClientModels.ExecuteCloudScriptRequest {
			FunctionName = "get16popupAds",
			FunctionParameter=new { adCounter = GirlGameConfigs.adCounter },
			GeneratePlayStreamEvent = false,
		};
		Debug.Log("calling getInternalAds");
		PlayFabClientAPI.ExecuteCloudScript(
			request,
			(PlayFab.ClientModels.ExecuteCloudScriptResult result) => {				
				Debug.Log (PlayFab.SimpleJson.SerializeObject(result));
				PlayFab.Json.JsonObject jsonResult = (PlayFab.Json.JsonObject)result.FunctionResult;
				// A missing result or FinalObj only raises an error toast, and the earlier slot
				// data stays as it was.
				if (jsonResult != null && jsonResult.ContainsKey ("FinalObj")) {
					object messageValue;
					jsonResult.TryGetValue ("FinalObj", out messageValue);
					Debug.Log ("got menu AddInUnity=" + messageValue.ToString());					

					finalDataDictionary=PlayFab.SimpleJson.DeserializeObject<Dictionary<string,string>>(messageValue.ToString(),PlayFab.Internal.PlayFabUtil.ApiSerializerStrategy);
					// Each of these keys must be present in the dictionary, because
					// load1after1popups indexes it directly.
					load1after1popups("popupad1",0);
					load1after1popups("popupad2",1);
					load1after1popups("popupad3",2);
					load1after1popups("popupad4",3);



					// When the server sends back an adCounter other than "0", the local
					// GirlGameConfigs.adCounter is reset to 0.
					if(finalDataDictionary.ContainsKey("adCounter")&&finalDataDictionary["adCounter"]!="0"&&finalDataDictionary["adCounter"]!=null)
					{
						Debug.Log("finalDataDictionary[adCounter]="+finalDataDictionary["adCounter"]);
						if(GirlGameConfigs.isTester)
						GirlGameConfigs.jarToast("internal 4popups reset at="+GirlGameConfigs.adCounter);
						GirlGameConfigs.adCounter=0;
					}

				} else {
					GirlGameConfigs.jarToast("4Popups Error..!");
				}
				
				return;}, (PlayFabError error) => {
				// A network failure only logs and shows a toast, and leaves the images and links
				// unchanged.
				Debug.Log ("NetWork error");
				GirlGameConfigs.jarToast ("Network Connection Error..!");
				return;});
	
	}

	/// <summary>
	/// The value "false" leaves the slot untouched. Otherwise the value is split into page sets by
	/// SetsSeps and each set into fields by Seps. For a set with fields a, img and url, page i gets
	/// url as its link and a download of img starts.
	/// </summary>
	void load1after1popups(string key,int slot)
	{
		if(finalDataDictionary[key]!="false")
		{   //images link has value

			string[] allSets=finalDataDictionary[key].Split(GirlGameConfigs.SetsSeps,System.StringSplitOptions.RemoveEmptyEntries);
			for(int i=0;i<allSets.Length;i++)
			{
				string[] fields=allSets[i].Split(GirlGameConfigs.Seps,System.StringSplitOptions.RemoveEmptyEntries);
				if(fields.Length>2)
				{
					mgLinks[slot][i]=fields[2];
					StartCoroutine(LoadImageForPopup(fields[1],slot,i));
				}
				else
				{
					// With two or fewer fields, the page reuses page 0's link, e.g. a set "x|y"
					// copies mgLinks[slot][0].
					Debug.LogError("*****Popup Not ready="+i +" setof="+ mgLinks[slot][0]);
					mgLinks[slot][i]=mgLinks[slot][0];
				}
			}
		}
	}
	
	/// <summary>
	/// Downloads one image and, on success, stores it as a sprite pivoted at its bottom-left in
	/// [slot][page], then refreshes the shown sprites so each image appears as soon as it arrives.
	/// A failed download is only logged, and that page keeps falling back to page 0.
	/// </summary>
	IEnumerator LoadImageForPopup(string url,int slot,int page)
	{	
		WWW www = new WWW(url);
		yield return www;	

		if (www.error == null)
		{
			mgTextures [slot] [page] = Sprite.Create(www.texture,new Rect (0, 0, www.texture.width, www.texture.height),new Vector2(0,0));
			loadedImagesCount += 1;
			SetMgImages ();
		} else {
			Debug.Log("Not Loaded.."+url+" reson="+www.error);

		}
		if(loadedImagesCount>10)
		{
			SetMgImages ();

		}
	}
	public void SetTitle()
	{
		titleLeft.text = popups4Heading;
		titleRight.text = popups4Heading;	
	}
	
	/// <summary>
	/// Hooked to SceneManager.sceneLoaded while the component is enabled.
	/// </summary>
	void SceneChanged(Scene myScene,LoadSceneMode mode)
	{
		HideNewAllUI ();

	}

	/// <summary>
	/// Shows a rewarded video. A watched video deactivates this object, and an unwatched one keeps
	/// it active; the number only appears in the log and no coins are added.
	/// </summary>
	void add1000()
	{Debug.Log("showing video");

		GirlGameConfigs.mee.showAnyRewardedVideoHere(delegate (bool result) 
		                                             {
			if(result)
			{Debug.Log("watched Video reward here..."+1000);	
				
				gameObject.SetActive(false);

			}else
			{	gameObject.SetActive(true);
				Debug.Log("Not Watched Video No Reward....."+1000);
			}

			
			return;
		});
	}
	/// <summary>
	/// Follows the same flow as add1000.
	/// </summary>
	void add10000()
	{Debug.Log("showing video");

		GirlGameConfigs.mee.showAnyRewardedVideoHere(delegate (bool result) 
		                                             {
			if(result)
			{Debug.Log("watched Video reward here..."+1000);	
				
				gameObject.SetActive(false);

			}else
			{	gameObject.SetActive(true);
				Debug.Log("Not Watched Video No Reward....."+1000);
			}

			
			return;
		});
	}
	/// <summary>
	/// Only logs whether the video was watched, and coinsToAd is never added.
	/// </summary>
	void showvideotest(int coinsToAd)
	{Debug.Log("showing video");
		GirlGameConfigs.mee.showAnyRewardedVideoHere(delegate (bool result) 
		                                             {
			if(result)
			{Debug.Log("watched Video reward here..."+coinsToAd);	
				
				
				
			}else
			{	
				Debug.Log("Not Watched Video No Reward....."+coinsToAd);
			}
			
			
			return;
		});

	}
	
	public void AddCoins(int addedcoins=0)
	{
		// Coins are added by sending AddCoinsCallBack to GirlGameConfigs.mee's object. SendMessage
		// requires a receiver there by default, otherwise Unity logs an error.
		GirlGameConfigs.mee.SendMessage("AddCoinsCallBack",addedcoins);
	}
	
	
	

}
