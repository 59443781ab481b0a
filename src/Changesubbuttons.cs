/*
 * Builds the option buttons for one customization category and applies the player's choice to the
 * character. changeAllButtons clears the old buttons and creates one button per sprite in myDat.
 * Each button gets a lock overlay from GameController and is wired to Assigntexture. Assigntexture
 * stores the choice in the _loc fields, then starts the selection animation, shows an ad or opens
 * the store. The animation later calls back into Assigntxturenow, and unlockvideoSucess also reads
 * those fields, so Assigntexture must run before either.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Changesubbuttons : MonoBehaviour
{
	/// <summary>
	/// One entry per category index: the button sprites, the button transforms filled in when
	/// buttons are built, and whether the color slider applies.
	/// </summary>
	[Serializable]
	public class ItemsData
	{
		public Sprite[] thisObj;

		public Transform[] thisObj_trans;

		public bool colorbox;
	}

	public GameObject sub_group;

	public GameObject btn_group;

	public GameObject subbtn;

	/// <summary>
	/// Indexed by the same category number as myDat; each group's children are the selectable
	/// variants, with child index matching button index.
	/// </summary>
	public GameObject[] char_aces;

	public GameObject hair_g;

	public GameObject eyebrows_g;

	public GameObject eyelashes_g;

	public GameObject eyes_g;

	public GameObject earrings_g;

	public GameObject necklace_g;

	public GameObject dress_g;

	public GameObject skin_g;

	public Sprite videolockimg;

	public Sprite lockimg;

	public ItemsData[] myDat;

	public static Changesubbuttons instance;

	private int lengthofSubgroup;

	/// <summary>
	/// The _loc fields hold the last selection from Assigntexture, reused after ads or animations
	/// finish.
	/// </summary>
	private int _loc_itemnum;

	private int _loc_btn_objno;

	private bool _loc_colorbox;

	private void Awake()
	{
		instance = this;
		lengthofSubgroup = 0;
		resetAllimages();
	}

	private void Delete_subbtns()
	{
		// Walks from the last child down to index 1, so child 0 of btn_group is never destroyed.
		for (int i = btn_group.transform.childCount - 1; i > 0; i--)
		{
			Destroy(btn_group.transform.GetChild(i).gameObject);
		}
	}

	public void changeAllButtons(int itemNum)
	{
		Delete_subbtns();
		GameController.instance.donebtnActivate();
		// An out-of-range category returns after the old buttons are cleared and the done button
		// is shown, leaving an empty list.
		if (itemNum >= myDat.Length)
		{
			return;
		}
		lengthofSubgroup = myDat[itemNum].thisObj.Length;
		// Replaced on each rebuild so it holds the current buttons; CheckObjAvailabulity tweens
		// from the clicked button's transform here.
		myDat[itemNum].thisObj_trans = new Transform[lengthofSubgroup];
		for (int i = 0; i < lengthofSubgroup; i++)
		{
			GameObject btn_ = Instantiate(subbtn);
			btn_.transform.parent = btn_group.transform;
			btn_.transform.localScale = Vector3.one;
			btn_.GetComponent<Image>().sprite = myDat[itemNum].thisObj[i];
			myDat[itemNum].thisObj_trans[i] = btn_.transform;
			btn_.GetComponent<SubbtnsClick>().objnum = i;
			if (!myDat[itemNum].colorbox)
			{
				GameController.instance.deactiveColorSlider();
			}
			// btn_ is declared inside the loop, so each listener captures its own button and reads
			// its objnum at click time.
			btn_.GetComponent<Button>().onClick.AddListener(delegate
			{
				Changesubbuttons.instance.Assigntexture(itemNum, btn_.GetComponent<SubbtnsClick>().objnum, myDat[itemNum].colorbox);
			});
			Transform child = btn_.transform.GetChild(0);
			if (GameController.instance.isitLocked(itemNum, i))
			{
				// Indexes 0 to 6 show the video-lock sprite and 7 and above the plain lock;
				// CheckObjAvailabulity uses the same split to choose between an ad and the store.
				if (i < 7)
				{
					child.gameObject.GetComponent<Image>().sprite = videolockimg;
				}
				else
				{
					child.gameObject.GetComponent<Image>().sprite = lockimg;
				}
				child.gameObject.SetActive(true);
			}
			else
			{
				child.gameObject.SetActive(false);
			}
		}
		Presentationtweens.instance.camzoomin(itemNum);
	}

	private void removeObj(GameObject obj)
	{
		for (int i = 0; i < obj.transform.childCount; i++)
		{
			obj.transform.GetChild(i).gameObject.SetActive(false);
		}
	}

	private void removeObjAll(GameObject obj)
	{
		for (int i = 0; i < obj.transform.childCount; i++)
		{
			obj.transform.GetChild(i).gameObject.SetActive(false);
		}
		// After every variant is hidden, child 0 is shown as the default, so each group needs at
		// least one child.
		obj.transform.GetChild(0).gameObject.SetActive(true);
	}

	private void resetAllimages()
	{
		for (int i = 0; i < char_aces.Length; i++)
		{
			removeObjAll(char_aces[i]);
		}
	}

	/// <summary>
	/// Shows the chosen variant and turns the color slider on or off; for color categories it hands
	/// the variant's material to ColorChanger so the sliders edit that variant. Assigntxturenow
	/// hides the other variants first through removeObj.
	/// </summary>
	private void ChangeImage(GameObject obj, int objno, bool colorbox)
	{
		if (colorbox)
		{
			GameController.instance.activeColorSlider();
		}
		else if (!colorbox)
		{
			GameController.instance.deactiveColorSlider();
		}
		obj.transform.GetChild(objno).gameObject.SetActive(true);
		if (colorbox)
		{
			ColorChanger.obj.SetMaterial(obj.transform.GetChild(objno).gameObject.GetComponent<SpriteRenderer>().material);
		}
	}

	public void Assigntxturenow()
	{
		removeObj(char_aces[_loc_itemnum]);
		ChangeImage(char_aces[_loc_itemnum], _loc_btn_objno, _loc_colorbox);
	}

	public void Assigntexture(int itemNum, int btn_objno, bool colorbox)
	{
		_loc_itemnum = itemNum;
		_loc_btn_objno = btn_objno;
		_loc_colorbox = colorbox;
		CheckObjAvailabulity(_loc_itemnum, char_aces[_loc_itemnum], _loc_btn_objno, _loc_colorbox);
	}

	/// <summary>
	/// Both animation callbacks ignore their parameters and apply the stored _loc selection
	/// instead.
	/// </summary>
	public void gotoEyelashesAnim(int itemNum, int btn_objno, bool colorbox)
	{
		Assigntxturenow();
	}

	public void gotoLipstickAnim(int itemNum, int btn_objno, bool colorbox)
	{
		Assigntxturenow();
	}

	public void unlockvideoSucess()
	{
		print("sub_gr===" + sub_group.gameObject.transform.localPosition);
		Debug.Log("kkk_AudioListener.volume===" + AudioListener.volume + " ?? " + SoundManager.Instance + "--" + SoundManager.Instance.AudioSources.Count + "--");
		// Unlocks the stored selection, rebuilds the buttons so its overlay disappears, then sets
		// sub_group's local y to 0.
		GameController.instance.unlockitem(_loc_itemnum, _loc_btn_objno);
		changeAllButtons(_loc_itemnum);
		sub_group.gameObject.transform.localPosition = new Vector3(sub_group.gameObject.transform.localPosition.x, 0f, sub_group.gameObject.transform.localPosition.z);
		print("sub_gr===" + sub_group.gameObject.transform.localPosition);
	}

	private void CheckObjAvailabulity(int itemNum, GameObject obj, int btn_objno, bool colorbox)
	{
		if (!GameController.instance.isitLocked(itemNum, btn_objno))
		{
			// Needs a child at btn_objno in the character group; with 4 children, btn_objno 4
			// fails this test and only logs.
			if (obj.gameObject.transform.childCount > 0 && obj.gameObject.transform.childCount > btn_objno)
			{
				// Categories 2 and 7 start their eyelash or lipstick animation before the tween,
				// the other listed numbers only tween, and numbers outside 0 to 7 do nothing.
				switch (itemNum)
				{
				case 0:
					Presentationtweens.instance.animEffect2(myDat[itemNum].thisObj_trans[_loc_btn_objno], itemNum, char_aces[itemNum], btn_objno);
					break;
				case 1:
					Presentationtweens.instance.animEffect2(myDat[itemNum].thisObj_trans[_loc_btn_objno], itemNum, char_aces[itemNum], btn_objno);
					break;
				case 2:
					GameController.instance.animEyelashes();
					EyelashAnim.instance.animEyelashes(itemNum, _loc_btn_objno, colorbox);
					Presentationtweens.instance.animEffect2(myDat[itemNum].thisObj_trans[_loc_btn_objno], itemNum, char_aces[itemNum], btn_objno);
					break;
				case 3:
					Presentationtweens.instance.animEffect2(myDat[itemNum].thisObj_trans[_loc_btn_objno], itemNum, char_aces[itemNum], btn_objno);
					break;
				case 4:
					Presentationtweens.instance.animEffect2(myDat[itemNum].thisObj_trans[_loc_btn_objno], itemNum, char_aces[itemNum], btn_objno);
					break;
				case 5:
					Presentationtweens.instance.animEffect2(myDat[itemNum].thisObj_trans[_loc_btn_objno], itemNum, char_aces[itemNum], btn_objno);
					break;
				case 6:
					Presentationtweens.instance.animEffect2(myDat[itemNum].thisObj_trans[_loc_btn_objno], itemNum, char_aces[itemNum], btn_objno);
					break;
				case 7:
					GameController.instance.animlipstick();
					LipstickAnim.instance.animlipstick(itemNum, btn_objno, colorbox);
					Presentationtweens.instance.animEffect2(myDat[itemNum].thisObj_trans[_loc_btn_objno], itemNum, char_aces[itemNum], btn_objno);
					break;
				}
			}
			else
			{
				Debug.Log("Error__this Object is not there__pls add it kk___more buttons are created");
			}
			return;
		}
		// Locked option: it goes to an ad or to the store, using the same index-7 split as the
		// overlay.
		if (btn_objno < 7)
		{
			print("showad here");
			GirlGameConfigs.mee.ShowAd(string.Empty);
		}
		else if (btn_objno >= 7)
		{
			new GameObject().AddComponent<Store>().clicked_unlockall();
		}
	}
}
