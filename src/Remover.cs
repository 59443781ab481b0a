/*
 * Tool that pulls removable targets. Once a target's strength is used up, the target is attached
 * to the tool and the two hands close. On mouse release the target gets a Rigidbody and is
 * destroyed, and the hands reopen.
 */
using UnityEngine;

public class Remover : MonoBehaviour {


    public DeseaseType targetType;
    public GameObject[] hands;
    public float[] objRotatins=new float[2];

    void Start()
    {

        // A non-empty hands array needs at least two entries, since both hands are read here and
        // turned in JoinHands and FreeHands.
        if (hands.Length > 0)
        {
            objRotatins[0] = hands[0].transform.eulerAngles.z;
            objRotatins[1] = hands[1].transform.eulerAngles.z;


        }
    }


    void OnTriggerStay(Collider cold)
    {
		
		if(!cold.GetComponent<DeseaseType>() || cold.GetComponent<DeseaseType>().myType!= DeseaseType.ThisType.removable){return;}

		
		// Stops once this object or any child already carries a DeseaseType, so only one target is
		// held at a time.
		if(GetComponentsInChildren<DeseaseType> ().Length>0){return;}
		
        targetType = cold.GetComponent<DeseaseType>();

        if (targetType && targetType.myType == DeseaseType.ThisType.removable)
        {

            targetType.MyFun();


            if (targetType.myStrength <= 0)
            {
                // Snaps the target to the parent's position and parents it here so it moves with
                // the tool.
                cold.transform.position = transform.parent.position;
                cold.transform.parent = transform;
                if (hands.Length > 0)
                {
                    JoinHands();
                }
            }
            targetType = cold.GetComponent<DeseaseType>();
        }
    }

    void Update()
    {
        UpdateFun();
    }
    public void UpdateFun()
    {

        if (Input.GetMouseButtonUp(0) && targetType)
        {        
            if (targetType.myType == DeseaseType.ThisType.removable && targetType.myStrength <= 0) 
            {
                // Adding the Rigidbody only once keeps DestroyMe from being scheduled again on
                // later releases.
                if (targetType.gameObject.GetComponent<Rigidbody>() == null) 
                {
                    targetType.gameObject.AddComponent<Rigidbody>() ;
                    targetType.DestroyMe(0.2f);
                }

                if (hands.Length > 0)
                {
                    FreeHands();
                }
            }


        }
        
    }

    void JoinHands()
    {
        iTween.RotateTo(hands[0], iTween.Hash("z", 0, "time", .5f));
        iTween.RotateTo(hands[1], iTween.Hash("z", 0, "time", .5f));
    }

    void FreeHands()
    {
        iTween.RotateTo(hands[0], iTween.Hash("z", objRotatins[0],"time",1));
        iTween.RotateTo(hands[1], iTween.Hash("z", objRotatins[1],"time",1));
    }

}
