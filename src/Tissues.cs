/*
 * While dragged over a collider whose DeseaseType is mouthWater, this item calls that target's
 * MyFun on every trigger-stay step.
 */
using UnityEngine;

public class Tissues : DragObjectBase {
	public DeseaseType targetType;
	bool allowNow = true;
	Vector3 lastPos=new Vector3(0f,0f,0f);
	void Start () {
	
	}
	void OnTriggerStay(Collider cold){
		if(!allowNow)
			return;
		// Reassigned on each stay step, and null when the collider has no DeseaseType.
		targetType = cold.GetComponent<DeseaseType>();

		if(targetType &&targetType.myType == DeseaseType.ThisType.mouthWater){
			targetType.MyFun();

			if(targetType.myStrength<=0){

			}
		}
	}
	void OnMouseDrag(){
		Debug.Log ("--- drags"); 
		allowNow=true;
	}
	void Update () {
		UpdateFun();
	}
	public override void UpdateFun ()
	{
		base.UpdateFun ();
		if(Input.GetMouseButtonUp(0)){
		}
	}

}
