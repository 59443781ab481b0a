/*
 * Syringe that drains infection bubbles. Hovering a bubble shows a help animation and keeps the
 * tool from springing back. Pressing the mouse starts the pull animation and calls MyFun each
 * physics step until the bubble's strength is gone.
 */
using UnityEngine;

public class Injection : MonoBehaviour {

    public DeseaseType targetType;
    public Animator myAnimator;
    public Sprite initFrame;
    private bool canPull;
    public DragObjectBase myDragBase;
    public GameObject helpAnim;

    void Awake()
    {
        myAnimator = gameObject.GetComponentInParent<Animator>();
        myAnimator.enabled = false;

        // Saved so the sprite can be put back when the animator is turned off after a finished
        // pull.
        initFrame = GetComponentInParent<SpriteRenderer>().sprite;

        helpAnim.SetActive(false);
    }


    void OnTriggerStay(Collider cold)
    {

        if (!cold.GetComponent<DeseaseType>() || cold.GetComponent<DeseaseType>().myType != DeseaseType.ThisType.infectionBubble) { return;}

        targetType = cold.GetComponent<DeseaseType>();


        if (targetType && targetType.myType == DeseaseType.ThisType.infectionBubble)
        {
            myDragBase.ShouldReset = false;
            helpAnim.SetActive(true);
            if (canPull)
            {
                targetType.MyFun();


                if (targetType.myStrength <= 0)
                {
                    myDragBase.ShouldReset = true;
                    myAnimator.enabled = false;
                    canPull = false;
                    GetComponentInParent<SpriteRenderer>().sprite = initFrame;
                }
            }

        }

    }

    void OnTriggerExit(Collider cold)
    {
        if (targetType)
        {
            targetType = null;
            myDragBase.ShouldReset = true;
        }
        canPull = false;
        myAnimator.enabled = false;
        helpAnim.SetActive(false);
    }

	void Update () {
        // targetType is set only in OnTriggerStay and cleared on exit, so a press counts only
        // while the syringe is over a bubble.
        if (targetType && Input.GetMouseButtonDown(0)) 
        {
            canPull = true;
            myAnimator.enabled = true;

        }
	}
}
