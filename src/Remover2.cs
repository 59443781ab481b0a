/*
 * Tool that calls MyFun on a fungus3 target every physics step while overlapping it; other targets
 * are ignored.
 */
using UnityEngine;

public class Remover2 : MonoBehaviour {


    public DeseaseType targetType;


    void Start()
    {

    }

    void OnTriggerStay(Collider cold)
    {
        targetType = cold.GetComponent<DeseaseType>();


        if (targetType && targetType.myType == DeseaseType.ThisType.fungus3)
        {
            targetType.MyFun();


          

        }

    }
}
