/*
 * On each stay step with a waterInside DeseaseType, calls its MyFun, emits two particles, plays
 * the water sound and writes strength times 0.01 to the level water material's _Progress. Start
 * and trigger exit stop the particles and the sound.
 */
using UnityEngine;

public class WaterFiller : MonoBehaviour {
	ParticleSystem particleSys;
	public DeseaseType targetType;
	public Renderer fillArea;
	public GameObject effect;
	void Start () {
		fillArea = LevelsManager.Instance.levels[LevelsManager.currentLevel].GetComponent<MyLevel>().waterObj.GetComponent<Renderer>();
		if(effect){
			particleSys = effect.GetComponent<ParticleSystem>();
		}
		HideEffect();
	}

	void OnTriggerStay(Collider cold){
		if(!cold.GetComponent<DeseaseType>() || cold.GetComponent<DeseaseType>().myType!= DeseaseType.ThisType.waterInside)
			return;
		targetType = cold.GetComponent<DeseaseType>();
		if(targetType && targetType.myType == DeseaseType.ThisType.waterInside){
			targetType.MyFun();
		}
		ShowEffect();
		fillArea.material.SetFloat("_Progress",targetType.myStrength*0.01f);


	}
	void OnTriggerExit(){
		HideEffect();	
	}

	void ShowEffect(){
		if(effect){
			particleSys.Emit(2);
		}
		InGameSounds.instance.PlaySound(InGameSounds.water);
	}
	void HideEffect(){
		if(effect){
			particleSys.Stop();
		}
		InGameSounds.instance.StopSound();		
	}
}
