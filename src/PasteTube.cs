/*
 * Paste tube that calls MyFun on a mouth injury it enters and spawns a cloneRef copy there, which
 * fades out over 2 seconds.
 */
using UnityEngine;

public class PasteTube : MonoBehaviour {


    public DeseaseType targetType;
    public GameObject cloneRef;
    private GameObject cloneObject;

    void OnTriggerExit()
    {
    }

    void OnTriggerEnter(Collider cold)
    {

        {
            targetType = cold.GetComponent<DeseaseType>();
            // A destroyed clone compares equal to null, so a new one can spawn only once the
            // previous one is gone at 2.5 seconds.
            if (targetType && targetType.myType == DeseaseType.ThisType.mouthInjury && cloneObject==null)
            {
                targetType.MyFun();

                cloneObject = (GameObject)Instantiate(cloneRef, targetType.transform.position, Quaternion.identity);

                iTween.FadeTo(cloneObject, iTween.Hash("a", 0, "time", 2));

                Destroy(cloneObject,2.5f);
            }
        }
    }
}
