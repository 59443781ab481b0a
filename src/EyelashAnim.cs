/*
 * Plays the eyelash animation for a chosen option. When animdone runs, it hands the stored
 * selection back to Changesubbuttons and deactivates itself.
 */
using UnityEngine;

public class EyelashAnim : MonoBehaviour
{
	public static EyelashAnim instance;

	public GameObject anim_eyelashes;

	/// <summary>
	/// The selection is kept between the trigger and animdone.
	/// </summary>
	private int _itemnum;

	private int _btnno;

	private bool _colorbox;

	private void Awake()
	{
		instance = this;
	}

	public void animEyelashes(int itemNum, int btn_objno, bool colorbox)
	{
		anim_eyelashes.SetActive(true);
		_itemnum = itemNum;
		_btnno = btn_objno;
		_colorbox = colorbox;
		anim_eyelashes.GetComponent<Animator>().SetTrigger("starlashes");
	}

	private void animdone()
	{
		Changesubbuttons.instance.gotoEyelashesAnim(_itemnum, _btnno, _colorbox);
		gameObject.SetActive(false);
	}
}
