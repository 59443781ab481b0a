/*
 * Sets up the in-game scene for the static currentLevel, which indexes both levelsDat and levels
 * and keeps its value across scene loads. Awake activates only that level's object and one
 * randomly picked character. Start then either switches the light off on levels with hasLight, or
 * hides the light stand and raises lightsOnEvent after _delay seconds. ActivateLight toggles the
 * black overlay and the level's MyLevel light and raises lightsOffEvent or lightsOnEvent for
 * listeners elsewhere. checkLightLock shows the lock object while the "lightLock" preference is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;


public class LevelsManager : MonoBehaviour
{
	public LevelData[] levelsDat;
	public GameObject[] levels;
	public static int currentLevel = 0;
	
	public static LevelsManager Instance;
	public delegate void lightsOn();
	public delegate void lightsOff();
	public static event lightsOn lightsOnEvent;
	public static event lightsOff lightsOffEvent;
	public GameObject blackPatch,ingameCanvas, lightIndication, lightLock, charsObject;

	public  InGameChar[] allChars;
	int CharIndex;

	/// <summary>
	/// Seconds before showIngameTools runs on levels without a light.
	/// </summary>
	int _delay=7;
	/// <summary>
	/// Each opening here pairs with the targTxtEnd entry at the same index, eight of each.
	/// </summary>
	string[] targTxtStart = new string[] {"Food court:The junk food that ", "Pizza: ", "Foot Ball: Hurry! ", "Ice Cream: ", 
		"Burger: Your next client is ", "Resturent: ", "School: ", "Home: " };
	string[] Names = new string[]{"Max", "Ed", "Molly", "Veronica","Sadie"};


	string[] targTxtEnd = new string[] { " ate have caused some teeth problems. Please help and restore pearly whites.", 
		" had lot of pizza pie. Some of the teeth look decayed. This case is going to be a challenge.", " fell and teeth got cracked. Your treatment is utmost necessary.", 
		" loves icecreams. But one too many have caused toothache. Diagnose and treat please.", " is suffering from tooth problems since long time. Only you can help.",
		" ate have caused some teeth problems. Please check and retrieve the object.", " had a bad fall and damaged some of the teeth. Please help", 
		" choked on a fishbone and it is stuck in the throat. And also kill the hidden bacteria" };

	// pair with index of texts, need to indexed corresponding to the above.

	int[] lvlTextIndexes = new int[]{ 0,1,2,3,4,5,6,7,0,1,2,3,4,5,6,7, 0,1, 2,3,4, 5,6,7, 0,1,2,3,4,5,6,7 };


	void Awake()
	{
		Instance = this;
		blackPatch.SetActive(false);

		InitCharacter();
		ShowLevel(currentLevel);
		Debug.Log("Rate"+ Application.targetFrameRate);

		ingameCanvas.SetActive(true);
	}

	void Start()
	{
		// Lit levels start dark, and lightsOnEvent fires only once the player turns the light on
		// through MyLevel's stand click.
		if (levelsDat[currentLevel].hasLight)
		{
			ActivateLight(false);
		}
		else
		{
			// Hides the parent of the level's light, the stand group, since this level has no
			// light to switch.
			levels[currentLevel].GetComponent<MyLevel>().light.transform.parent.gameObject.SetActive(false);
			lightIndication.SetActive(false);
			Invoke("showIngameTools", _delay);
		}

		if (levelsDat[currentLevel].isMicroLevel)
		{

		}

		checkLightLock();


	}

	void showIngameTools()
	{
		// An event with no subscribers is null, so it is checked before being raised.
		if (lightsOnEvent != null)
		{
			lightsOnEvent();
		}
	}


	public void checkLightLock()
	{
		// Defaults to 0, so the lock shows until MyLevel.UnlockLight stores 1.
		if (PlayerPrefs.GetInt("lightLock", 0) == 0)
			lightLock.SetActive(true);
		else
			lightLock.SetActive(false);
	}

	void ShowLevel(int lvNo)
	{
		foreach (GameObject go in levels)
		{
			go.SetActive(false);
		}

		// lvNo must be a valid index into levels; every other level stays inactive.
		levels[lvNo].SetActive(true);
	}

	public void ActivateLight(bool need)
	{
		if (!need)          // off lights..
		{
			blackPatch.SetActive(true);
			levels[currentLevel].GetComponent<MyLevel>().light.SetActive(false);
			if (lightsOffEvent != null)
			{
				lightsOffEvent();
			}
		}
		else
		{
			blackPatch.SetActive(false);
			levels[currentLevel].GetComponent<MyLevel>().light.SetActive(true);
			if (lightsOnEvent != null)
			{
				lightsOnEvent();

			}
			lightIndication.SetActive(false);
		}
	}

	 
	void GetAllChars()
	{
		Debug.Log("--" + charsObject.GetComponentsInChildren<InGameChar>().Length );
		allChars = charsObject.GetComponentsInChildren<InGameChar>();
	}
	void InitCharacter()
	{
		GetAllChars();
		foreach (InGameChar go in allChars)
		{
			go.gameObject.SetActive(false);
		}
		// The integer Random.Range excludes its maximum, so with 5 characters CharIndex is 0 to 4;
		// at least one InGameChar child is required.
		CharIndex = UnityEngine.Random.Range(0, allChars.Length);
		allChars[CharIndex].gameObject.SetActive(true);
	}

	
	/// <summary>
	/// Per-level settings set in the Inspector: teethToHide holds indexes that TeethController
	/// hides, and isMicroLevel makes WinConditions disable itself.
	/// </summary>
	[System.Serializable]
	public class LevelData
	{
		public bool hasLight;
		public bool isMicroLevel;
		public int[] tools;
		public int[] teethToHide;
	}

}
