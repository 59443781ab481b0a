/*
 * Draggable ice cube that acts on side-infection targets it overlaps.
 */
using UnityEngine;

public class IceCube : DragObjectBase {

    public DeseaseType targetType;
    private bool allowNow;


	void Start () {
        
	}

    void OnTriggerStay(Collider cold)
    {
        // allowNow turns true only after a mouse release has passed through UpdateFun, so touching
        // targets during the first drag does nothing.
        if (!allowNow)
        {
            return;
        }
        targetType = cold.GetComponent<DeseaseType>();


        if (targetType && targetType.myType == DeseaseType.ThisType.sideInfection)
        {
            targetType.MyFun();


            if (targetType.myStrength <= 0)
            {

            }

        }

    }
	
	void Update () {
        UpdateFun();
	}


    public override void UpdateFun()
    {
        base.UpdateFun();
        if (Input.GetMouseButtonUp(0))
        {
            allowNow = true;
        }
    }

}
