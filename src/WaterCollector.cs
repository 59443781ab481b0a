/*
 * While overlapping a waterInside DeseaseType, calls its WaterCollectFun on each stay step, sets
 * the level water material's _Progress and plays the collect sound; leaving the trigger stops the
 * sound.
 */
using UnityEngine;

public class WaterCollector : MonoBehaviour {
	ParticleSystem particleSys;
	public DeseaseType targetType;
	public Renderer fillArea;
	void Start () {
		
		fillArea = LevelsManager.Instance.levels[LevelsManager.currentLevel].GetComponent<MyLevel>().waterObj.GetComponent<Renderer>();
	}

	void OnTriggerStay(Collider cold){
		if(!cold.GetComponent<DeseaseType>() || cold.GetComponent<DeseaseType>().myType!= DeseaseType.ThisType.waterInside)
			return;
		targetType = cold.GetComponent<DeseaseType>();
		if(targetType && targetType.myType == DeseaseType.ThisType.waterInside){
			targetType.WaterCollectFun();
		}
		// Progress is strength times 0.01, so a strength of 50 gives 0.5.
		fillArea.material.SetFloat("_Progress",targetType.myStrength*0.01f);
		InGameSounds.instance.PlaySound(InGameSounds.waterCollect);


	}
	void OnTriggerExit(){
		InGameSounds.instance.StopSound();	
	}
}
