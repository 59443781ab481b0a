/*
 * Runs the main menu. It initializes Unity Ads, requests a rotation ad through GirlGameConfigs,
 * plays the menu music and slides and scales the background, title, character and buttons in with
 * staggered iTween delays. On the first launch it writes a default eight-entry "AllObjs" string
 * array through PlayerPrefsX, and later launches read it back. unlockAll replaces every entry with
 * a string of zeros of the same length. The click handlers load the InGame, Settings, Store or
 * settings scene unless the BribeviaMoreGames exit popup is showing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Menupage : MonoBehaviour {

	public int isitfirsttime;
	public static Menupage instance;
	public GameObject bg,charimg,title,storebtn,settingsbtn,playbtn,other_gameIcons1,other_gameIcons2,other_gameIcons3,other_gameIcons4,other_gameIcons5;
	public GameObject settings;
	public GameObject char1;
	string[] arr_obj;
	
	void Awake(){
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
	}
	void Start () {
		instance = this;

		if(GirlGameConfigs.mee)
		{
			GirlGameConfigs.mee.showRotationAds(1, AdsPageType.menu,false);
		}

		menuanim ();

		if (LoopSoundManager.Instance)
		{
			LoopSoundManager.Instance.Playclip(SoundManager.Instance.Clips[0]);
		}

		// The defaults are written only when the key is missing, so values saved later are never
		// reset here.
		if (!PlayerPrefs.HasKey ("AllObjs")) {
			arr_obj = new string[] { "0000111111", "0001", "00", "00011", "0000111111", "0000111111", "0000111111", "0000111111" };
			PlayerPrefsX.SetStringArray ("AllObjs", arr_obj);
		} else {
			arr_obj = PlayerPrefsX.GetStringArray ("AllObjs");
		}





	}

	void showads()
	{
		GirlGameConfigs.mee.showRotationAds(1, AdsPageType.menu, false);
	}




	public void unlockAll() {
		arr_obj = PlayerPrefsX.GetStringArray ("AllObjs");
		// Each string keeps the length of its default entry, for example 10 characters for the
		// first and 4 for the second.
		arr_obj = new string[]{"0000000000", "0000", "00", "00000", "0000000000", "0000000000", "0000000000", "0000000000"};
		PlayerPrefsX.SetStringArray("AllObjs",arr_obj);
	}
	void menuanim(){
		iTween.FadeFrom(bg.gameObject,iTween.Hash("alpha",200,"time",0.5f,"delay",0.2));
		iTween.MoveFrom(title, iTween.Hash("y", 800f, "time", 0.5, "delay", 0.5, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.MoveFrom(charimg, iTween.Hash("x", -800f, "time", 0.5, "delay", 1.5, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.MoveFrom(char1, iTween.Hash("x", -800f, "time", 1.5, "delay", 1.5, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.MoveFrom(playbtn, iTween.Hash("x", 600f, "time", 0.5, "delay", 1, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.MoveFrom(settingsbtn, iTween.Hash("x", 310f, "time", 0.5, "delay", 2, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.MoveFrom(storebtn, iTween.Hash("x", 600f, "time", 0.5, "delay", 1.5, "easetype", iTween.EaseType.easeOutBack, "islocal", true));

		iTween.ScaleFrom(playbtn, iTween.Hash("x", 0.01, "y", 0.01, "time", 0.5, "delay", 1, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.ScaleFrom(settingsbtn, iTween.Hash("x", 0.01, "y", 0.01, "time", 0.5, "delay", 2, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.ScaleFrom(storebtn, iTween.Hash("x", 0.01, "y", 0.01, "time", 0.5, "delay", 1.5, "easetype", iTween.EaseType.easeOutBack, "islocal", true));


		Invoke ("callad",2.5f);

		// menuanim raises isitfirsttime before callad runs at 2.5 seconds, so the check there
		// passes whenever the field started at 0 or more, and showads fires about 3.5 seconds in.
		isitfirsttime = isitfirsttime + 1;
		Invoke("playtitle",2);
		Invoke("PlayBtnAnim",2);
	}

	void callad(){
		if(GirlGameConfigs.mee) {
			if(isitfirsttime>0) {
				Invoke("showads",1);
			}
		}
	}

	public void clicked_play()
	{
		if(!BribeviaMoreGames.mee.IsExitShowing) {
			Application.LoadLevel("InGame");
		}
	}

	public void clicked_settings()
	{
		if(!BribeviaMoreGames.mee.IsExitShowing) {
			Application.LoadLevel("Settings");
		}
	}

	public void clicked_store()
	{
		if(!BribeviaMoreGames.mee.IsExitShowing) {
			Application.LoadLevel("Store");
		}
	}

	public void settings1()
	{
		if(!BribeviaMoreGames.mee.IsExitShowing) {
			Application.LoadLevel("settings");
		}
	}

	void playtitle(){
		title.GetComponent<Animator>().enabled=true;
	}
	/// <summary>
	/// Moves the title to local y 24 and enables its Animator 1.3 seconds later.
	/// </summary>
	void playtitle2(){
		Invoke("playtitle",1.3f);
		iTween.MoveTo(title, iTween.Hash("y", 24f, "time", 1.5, "delay", 0, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
	}

	void PlayBtnAnim(){
		// The Animator is enabled only when the play button is active in the hierarchy.
		if(playbtn.activeInHierarchy) {
			playbtn.GetComponent<Animator>().enabled=true;
		}
	}
}
