/*
 * Laser that destroys micro objects: a blast effect plays on each entry, and MyFun is called every
 * physics step while the laser overlaps.
 */
using UnityEngine;

public class Laser : MonoBehaviour {

    public DeseaseType targetType;
   

    void Awake()
    {
        
    }

    void OnTriggerStay(Collider cold)
    {
        targetType = cold.GetComponent<DeseaseType>();


        // Colliders of any other type are ignored.
        if (targetType && targetType.myType == DeseaseType.ThisType.microObjects)
        {
            targetType.MyFun();


        }

    }

    void OnTriggerExit()
    {
    }


    void OnTriggerEnter(Collider cold)
    {
        targetType = cold.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.microObjects)
        {
            EffectsController.instance.ShowEffect("microObjBlast",cold.transform.position);
        }

    }
  
}
