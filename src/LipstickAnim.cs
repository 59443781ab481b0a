/*
 * Stores the item, button and colour-box arguments, fires the lipstick Animator trigger, and when
 * animdonelipstick runs passes them to Changesubbuttons.gotoLipstickAnim and hides itself.
 */
using UnityEngine;

public class LipstickAnim : MonoBehaviour {
	public static LipstickAnim instance;
	public GameObject anim_lipstick;
	int _itemnum,_btnno;
	bool _colorbox;
	void Awake(){
		instance=this;
	}

	public void animlipstick(int itemNum,int btn_objno,bool colorbox){
		_itemnum = itemNum;
		_btnno = btn_objno;
		_colorbox = colorbox;
		anim_lipstick.SetActive(true);
		anim_lipstick.GetComponent<Animator>().SetTrigger("startlipstick");
	}

	void animdonelipstick(){
		Changesubbuttons.instance.gotoLipstickAnim (_itemnum, _btnno, _colorbox);
		gameObject.SetActive(false);
	}
}
