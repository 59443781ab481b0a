/*
 * Treats the active SpriteRenderers on this object and its children as the teeth. At Start it
 * hides those at the indexes in the current level's teethToHide. ShowTooth reactivates one tooth,
 * moves it up from one unit below and fades it in after a one-second delay, and spawns a BlinkAnim
 * effect at its position.
 */
using UnityEngine;

public class TeethController : MonoBehaviour {

	public SpriteRenderer[] allTeeth;
	public static TeethController instance;

	int[] hiddenTeeth;

	void Awake(){
		instance=this;
	}
	void Start () {
		allTeeth = gameObject.GetComponentsInChildren<SpriteRenderer>();
		// Every Awake runs before any Start, so LevelsManager.Instance is already set here. Each
		// listed index must fall within allTeeth.
		hiddenTeeth= LevelsManager.Instance.levelsDat[LevelsManager.currentLevel].teethToHide;
		HideTeeth();
	}

	public void HideTeeth()
	{
		for(int i=0;i<hiddenTeeth.Length;i++)
			allTeeth[hiddenTeeth[i]].gameObject.SetActive(false);
	}

	public void ShowTooth(int toothIndex) {
		for(int i=0;i<hiddenTeeth.Length;i++)
			allTeeth[toothIndex].gameObject.SetActive(true);

		iTween.MoveFrom (allTeeth [toothIndex].gameObject, iTween.Hash ("y", allTeeth [toothIndex].transform.position.y-1, "time", 1, "delay", 1));
		iTween.FadeFrom (allTeeth [toothIndex].gameObject, iTween.Hash ("a", 0, "time", 1, "delay", 1));
		EffectsController.instance.ShowEffect ("BlinkAnim", allTeeth [toothIndex].gameObject.transform.position);

	}


}
