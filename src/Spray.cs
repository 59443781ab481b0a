/*
 * Spray that treats fungus1 targets, calling MyFun every physics step of overlap.
 */
using UnityEngine;

public class Spray : MonoBehaviour {

    public DeseaseType targetType;

    void Start()
    {

    }

    void OnTriggerStay(Collider cold)
    {
        targetType = cold.GetComponent<DeseaseType>();


        if (targetType && targetType.myType == DeseaseType.ThisType.fungus1)
        {
            targetType.MyFun();

        }

    }

    void OnTriggerEnter(Collider cold)
    {
        targetType = cold.GetComponent<DeseaseType>();


        // On each new contact with fungus1, a pooled bubbles effect is spawned at the target's
        // position.
        if (targetType && targetType.myType == DeseaseType.ThisType.fungus1)
        {
                    PoolingSystem.Instance.InstantiateAPS("bubbles",
                        cold.transform.position, Quaternion.identity);
        }
    }

  


}
