/*
 * Drill that wears down tooth-hole targets while touching them. It shakes its first child and
 * plays the drill sound only while the target still has strength left.
 */
using UnityEngine;

public class Drill : MonoBehaviour {


    private Vector3 orgPos;
    public DeseaseType targetType;
    private float val;
    private bool vibOn;
    public GameObject objToVibrate;

    void Awake()
    {
        // The shaking child; its start position is restored on exit.
        objToVibrate=transform.GetChild(0).gameObject;
        orgPos = objToVibrate.transform.localPosition;
    }

	void OnTriggerStay (Collider cold)
    {
        targetType = cold.GetComponent<DeseaseType>();


        if (targetType && targetType.myType == DeseaseType.ThisType.toothHoles)
        {

            targetType.MyFun();

            // Checked every physics step, so vibration stops as soon as the hole's strength
            // reaches zero, even if the drill stays in place.
            if (targetType.myStrength > 0)
            {
                VibrateTool();
            }
            else
            {
                StopVibrating();
            }
            
        }
    
	}

    void OnTriggerExit()
    {
        transform.GetChild(0).localPosition=orgPos;
        StopVibrating();
    }

    void OnTriggerEnter(Collider cold)
    {
        targetType = cold.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.toothHoles)
        {
        }
    }

    void VibrateTool()
    {
        iTween.ShakeScale(objToVibrate, iTween.Hash("x", 0.1f, "time", 0.2f, "loopType", iTween.LoopType.loop, "easeType", iTween.EaseType.linear, "islocal", true));
        InGameSounds.instance.PlaySound(InGameSounds.drill);
    }

    void StopVibrating()
    {
        iTween.Stop(objToVibrate);
        // Stopping the tween leaves the scale mid-shake, so it is reset to one.
        objToVibrate.transform.localScale = Vector3.one;
        InGameSounds.instance.StopSound();
    }

    void Update()
    {
        if (Input.GetMouseButtonUp(0)) { StopVibrating(); };
    }
}
