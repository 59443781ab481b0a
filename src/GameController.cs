/*
 * Scene controller that starts ads and music on Awake, loads or seeds the per-category lock table,
 * and plays the intro tweens. Lock state lives in PlayerPrefs under "AllObjs" as one string per
 * category, where a '1' at a position marks that option locked. isitLocked and unlockitem reread
 * the saved copy on each call. It also toggles the color slider and the eyelash and lipstick
 * animation objects for Changesubbuttons, and stages the level-complete sequence.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
	public GameObject colorslider;

	public GameObject effect_obj;

	public GameObject eff1;

	public GameObject donebtn;

	public GameObject mainbtns_group;

	public GameObject sub_group;

	public GameObject levelcomplete_go;

	public GameObject char_obj;

	public GameObject game_btns;

	public GameObject blackimg;

	public GameObject anim_eyelashes;

	public GameObject anim_lipstick;

	private string[] arr_obj;

	public static GameController instance;

	private void Awake()
	{
		if (GirlGameConfigs.mee)
		{
			GirlGameConfigs.mee.showRotationAds(1, AdsPageType.ingame, false);
		}
		if (LoopSoundManager.Instance && SoundManager.Instance)
		{
			LoopSoundManager.Instance.Playclip(SoundManager.Instance.Clips[1]);
		}
		instance = this;
		if (!PlayerPrefs.HasKey("AllObjs"))
		{
			// First run only: eight strings for categories 0 to 7. For example, "0001" unlocks
			// options 0 to 2 and locks option 3, and "00" gives two unlocked options.
			arr_obj = new string[8]
			{
				"0000111111",
				"0001",
				"00",
				"00011",
				"0000111111",
				"0000111111",
				"0000111111",
				"0000111111"
			};
			PlayerPrefsX.SetStringArray("AllObjs", arr_obj);
		}
		else
		{
			arr_obj = PlayerPrefsX.GetStringArray("AllObjs");
		}
		levelcomplete_go.SetActive(false);
		anim_eyelashes.SetActive(false);
		anim_lipstick.SetActive(false);
		iTween.FadeTo(blackimg, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0));
		iTween.FadeFrom(mainbtns_group, iTween.Hash("alpha", 0, "time", 1, "delay", 0.5, "islocal", true));
		char_obj.SetActive(true);
		iTween.MoveFrom(char_obj, iTween.Hash("x", -8, "time", 0.5, "delay", 0.1, "islocal", true));
		donebtn.SetActive(false);
		eff1.gameObject.SetActive(false);
		changebackground.instance.changebgnow();
	}

	public void donebtnActivate()
	{
		// Skips the pop-in scale when the button is already shown, so repeated category changes
		// don't replay it.
		if (!donebtn.activeInHierarchy)
		{
			donebtn.SetActive(true);
			iTween.ScaleFrom(donebtn, iTween.Hash("x", 0.01, "y", 0.01, "time", 0.7, "delay", 0.6, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		}
	}

	public void unlockitem(int itemNum, int objno)
	{
		Debug.Log("pls watch video  ");
		arr_obj = PlayerPrefsX.GetStringArray("AllObjs");
		// Replaces the character at objno with '0'; "0001" with objno 3 becomes "0000".
		arr_obj[itemNum] = arr_obj[itemNum].Remove(objno, 1).Insert(objno, "0");
		PlayerPrefsX.SetStringArray("AllObjs", arr_obj);
		arr_obj = PlayerPrefsX.GetStringArray("AllObjs");
	}

	public bool isitLocked(int itemNum, int objno)
	{
		arr_obj = PlayerPrefsX.GetStringArray("AllObjs");
		string locks = arr_obj[itemNum];
		// A position past the string's end is reported as locked.
		if (locks.Length > objno)
		{
			if (locks[objno].ToString() == "1")
			{
				return true;
			}
			return false;
		}
		Debug.Log("ERROR__no of objects created more..but in playerfrefer given less string pls check " + objno + "=asking[array value]=====but=length=" + locks.Length);
		return true;
	}

	public void activeColorSlider()
	{
		colorslider.SetActive(true);
	}

	public void deactiveColorSlider()
	{
		colorslider.SetActive(false);
	}

	public void animEyelashes()
	{
		anim_eyelashes.SetActive(true);
	}

	public void animlipstick()
	{
		anim_lipstick.SetActive(true);
	}

	public void resetGame()
	{
		// Reloads the current scene.
		Application.LoadLevel(Application.loadedLevelName);
	}

	private void playbgContinue()
	{
		LoopSoundManager.Instance.Playclip(SoundManager.Instance.Clips[0]);
	}

	private void showads()
	{
		GirlGameConfigs.mee.showRotationAds(1, AdsPageType.lc, false);
	}

	private void callads()
	{
		if (GirlGameConfigs.mee)
		{
			Invoke("showads", 1f);
		}
	}

	public void GameCompleted()
	{
		// The character jumps to x -44.5 at once and act brings it back after one second. Looping
		// music pauses, the win clip plays, and music resumes at six seconds. callads at three
		// seconds schedules showads one second later, only when GirlGameConfigs.mee exists.
		Invoke("callads", 3f);
		LoopSoundManager.Instance.Pause();
		if (SoundManager.Instance)
		{
			SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[2], 1f);
			Invoke("playbgContinue", 6f);
		}
		Presentationtweens.instance.resetCameraSize();
		game_btns.SetActive(false);
		deactiveColorSlider();
		levelcomplete_go.SetActive(true);
		iTween.FadeFrom(blackimg, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0));
		iTween.FadeTo(blackimg, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.5));
		iTween.MoveTo(char_obj, iTween.Hash("x", -44.5, "time", 0, "delay", 0, "islocal", true));
		iTween.MoveTo(mainbtns_group, iTween.Hash("y", 800, "time", 0.5, "delay", 0.5, "islocal", true));
		LevelComplete.instance.animatelc();
		Invoke("act", 1f);
	}

	private void act()
	{
		char_obj.SetActive(true);
		iTween.MoveTo(char_obj, iTween.Hash("x", UIResolutionSet.newPosX(0f), "time", 0.5, "delay", 0.2, "islocal", true));
	}
}
