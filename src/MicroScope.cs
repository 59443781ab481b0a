/*
 * Drag handler for the microscope view, driven from its own Update. It pins the object to the
 * cursor without easing and keeps it inside a rectangle.
 */
using UnityEngine;

public class MicroScope : MonoBehaviour {

    private Vector3 orgPos;
    private bool hits;
    private bool ImClone;
    private bool once;
    private Vector2 initDef;
    public bool ShouldClone;
    public GameObject cloneObject;
    public float minX, maxX,minY,maxY;
    public bool ShouldReset = true;


    void Awake()
    {
        orgPos = transform.position;
    }

    void Start () {
	
	}

    void OnMouseDown()
    {
        hits = true;

    }

    void OnMouseUp()
    {
        hits = false;

    }
	
	public void UpdateFun () {
        if (hits)
        {
            if (!once)
            {
                // Cursor-to-object offset taken on the first held frame so the grab point stays
                // under the cursor.
                initDef = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
                once = true;         
            }

            
            if (ShouldClone)
            {
                return;
            }
            Vector3 mPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            transform.position = new Vector3(mPos.x + initDef.x, mPos.y + initDef.y, -10f);
            transform.position += Vector3.back * 0.2f;
            SetToBounds();

        }
        else
        {
            // Cleared on release so the next grab records a fresh offset.
            once = false;

        }

        if (Input.GetMouseButtonUp(0)) 
        {
            hits = false;

            if (ImClone)
            {
                Destroy(gameObject,0.1f);
                    
            }
        }
	}



    void SetToBounds()
    {
        // For example, with minX = -2 and maxX = 2, a drag to x = 3 is held at x = 2; z is left
        // unchanged.
        float setX = Mathf.Clamp(transform.position.x, minX, maxX);
        float setY = Mathf.Clamp(transform.position.y, minY, maxY);


        transform.position = new Vector3(setX,setY,transform.position.z);
    }
    void Update()
    {
        UpdateFun();
    }
}
