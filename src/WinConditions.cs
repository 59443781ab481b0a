/*
 * Counts the defects left in the mouth and reports them to IngameTarget. Each DeseaseType under
 * this object is tallied by myType into targetData, with one slot per type from fungus1 at 0 to
 * infectionBubble at 11. Start counts once and has IngameTarget build its targets, then disables
 * the object on micro levels. The CalculateLeft coroutine waits, recounts, asks IngameTarget to
 * refresh and runs LCcheck.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



public class WinConditions : MonoBehaviour
{
	public DeseaseType[] allThings;
	public static WinConditions instance;

	/// <summary>
	/// Holds twelve counters, one per defect type, in the order used by targetsValidation.
	/// </summary>
	public int[] targetData = new int[12];

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		allThings = transform.GetComponentsInChildren<DeseaseType>();
		targetsValidation(true);

		if (LevelsManager.Instance.levelsDat[LevelsManager.currentLevel].isMicroLevel)
			gameObject.SetActive(false);

	}



	
	void targetsValidation(bool isInit = false) {
		// A fresh array on each call stops counts from adding up across recounts. For example, two
		// fungus2 children give targetData[1] = 2.
		targetData = new int[12];
		foreach (DeseaseType go in allThings)
		{
			#region Loop and Validate
			if (go.myType == DeseaseType.ThisType.fungus1)
				targetData[0]++;

			if (go.myType == DeseaseType.ThisType.fungus2)
				targetData[1]++;

			if (go.myType == DeseaseType.ThisType.removable)
				targetData[2]++;

			if (go.myType == DeseaseType.ThisType.sideInfection)
				targetData[3]++;

			if (go.myType == DeseaseType.ThisType.mouthWater)
				targetData[4]++;

			if (go.myType == DeseaseType.ThisType.toothHoles)
				targetData[5]++;


			if (go.myType == DeseaseType.ThisType.mouthInjury)
				targetData[6]++;

			if (go.myType == DeseaseType.ThisType.microObjects)
				targetData[7]++;

			if (go.myType == DeseaseType.ThisType.fungus3)
				targetData[8]++;

			if (go.myType == DeseaseType.ThisType.brokenTooth)
				targetData[9]++;

			if (go.myType == DeseaseType.ThisType.blackInfection)
				targetData[10]++;

			if (go.myType == DeseaseType.ThisType.infectionBubble)
				targetData[11]++;
			#endregion
		}

		// Only Start passes true, so targets are created once and every later recount only updates
		// them.
		if (isInit)
			IngameTarget.instance.CreateGivenTargets();
		else
			IngameTarget.instance.UpdateStatus();

	}




	/// <summary>
	/// Must be run with StartCoroutine. Defects destroyed or deactivated during the delay are not
	/// found by the recount.
	/// </summary>
	public IEnumerator CalculateLeft(float delay) {
		yield return new WaitForSeconds(delay);
		allThings = transform.GetComponentsInChildren<DeseaseType>();;
		targetsValidation();
		StartCoroutine(LCcheck());
	}

	IEnumerator LCcheck() {
		// Fires when one or no defects remain. Random.Range(2,5) on integers picks clip 2, 3 or 4.
		if(allThings.Length<=1)				// if no defects, play this sound to indicate patient..
		{
			RPlayer.obj.PlaySource3Clip(Random.Range(2,5), 0ul, " no char sound");
			yield return new WaitForSeconds(2.0f);
		}
	}


}
