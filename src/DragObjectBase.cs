/*
 * Makes a tool draggable by mouse and reports hold and release to listeners. OnMouseDown and
 * OnMouseUp flip hits. UpdateFun runs only when something calls it each frame; IceCube does so
 * from Update. While held, UpdateFun moves the object toward the cursor, and afterwards it eases
 * the object back to its start position. With ShouldClone set, the original stays put and spawns a
 * copy marked as a clone, which is dragged and then destroyed on release. The events are static,
 * so their listeners hear about every tool.
 */
using UnityEngine;

public class DragObjectBase : MonoBehaviour {

    public delegate void ToolHolded();
    public static event ToolHolded toolHoldEvent;
    public delegate void ToolRelease();
    public static event ToolRelease toolReleaseEvent;


    private Vector3 orgPos;
    /// <summary>
    /// Zero means locked: OnMouseDown ignores the click and LockObj is shown.
    /// </summary>
    public int isLock=1;
    public GameObject LockObj;
    private bool hits;
    private bool ImClone;
    private bool once;
    private Vector2 initDef;
    public bool ShouldClone;
    public bool ShouldReset = true;
    public bool ImCloneMovable;
    public GameObject cloneObject;
    public bool needObjUp = true;
    private float upVal;
    public int detailIndex;

    void Awake()
    {
        orgPos = transform.position;
        SetLockUnlockTexture();
    }

    void Start () {
	
	}

    void OnMouseDown()
    {
        if (isLock == 0) { return; };

        hits = true;
        
        ShowDetail();
        InGameSounds.instance.PlaySound(InGameSounds.toolSelect);
    }

    void OnMouseUp()
    {
        hits = false;
        
        HideDetails();
    }

    public virtual void UpdateFun () {
        if (hits)
        {
            if (!once)
            {
                // Offset from cursor to object, kept for the whole drag so the grab point does not
                // jump; storing it in a Vector2 drops the z part.
                initDef = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
                once = true;

                if (ShouldClone)
                {
                    GameObject cloneObj = Instantiate(cloneObject);
                    cloneObj.GetComponent<DragObjectBase>().ShouldClone = false;
                    cloneObj.GetComponent<DragObjectBase>().once = false;
                    // The copy never received OnMouseDown, so it is marked as held here and
                    // follows the cursor from its next update.
                    cloneObj.GetComponent<DragObjectBase>().hits = true;
                    cloneObj.GetComponent<DragObjectBase>().ImClone = true;
                    cloneObj.GetComponent<DragObjectBase>().ImCloneMovable = ImCloneMovable;
                    Vector3 GM = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    cloneObj.transform.position = new Vector3(GM.x + initDef.x, GM.y + initDef.y, -9f);
                }
            }

            
            if (ShouldClone)
            {
                return;
            }
            Vector3 mPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            if (needObjUp)
            { upVal = 0.5f; }
            else
            { upVal = 0f; }
            // Eases toward the target instead of snapping: at 60 fps the factor is 1/60 × 15 =
            // 0.25 of the remaining distance per frame.
            transform.position = Vector3.Lerp(transform.position, new Vector3(mPos.x + initDef.x, mPos.y + initDef.y + upVal, -9.2f), Time.deltaTime * 15);
            

        }
        else
        {
            once = false;

            if (!ShouldReset) { return; };
          transform.position = Vector3.Lerp(transform.position, orgPos, Time.deltaTime * 5);

        }

        // This also clears hits for clones, which get no OnMouseUp because their collider never
        // received the press.
        if (Input.GetMouseButtonUp(0)) 
        {
            hits = false;

            if (ImClone)
            {
                 float t=0.1f;
                if (ImCloneMovable)
                {
                    t=1f;
                    // A movable clone slides 5 units along x and is destroyed after 1 second;
                    // other clones go after 0.1 second.
                    iTween.MoveBy(gameObject, iTween.Hash("x", 5, "time", .5f, "delay",.2f));
                    InGameSounds.instance.PlaySound(InGameSounds.napkin);
                }
                else
                {
                    t=0.1f;
                }
                Destroy(gameObject,t);
                    
            }
        }
	}

    void ShowDetail()
    {
        DetailBox.instace.ShowDetilOf(detailIndex);

        if (toolHoldEvent != null)
        {
            toolHoldEvent();
        }
    }


    void HideDetails()
    {
        DetailBox.instace.HideAll();

        if (toolReleaseEvent != null)
        {
            toolReleaseEvent();
        }
    }

    void SetLockUnlockTexture()
    {
        Debug.Log("---" + name+ToolsManager.toolsList.IndexOf(gameObject));
        if (LockObj == null) 
        {
            return;
        }
        // Runs only from Awake, so later changes to isLock do not update LockObj.
        if (isLock == 0)
        {
            LockObj.SetActive(true);
        }
        else 
        {
            LockObj.SetActive(false);
        
        }
    }

}
