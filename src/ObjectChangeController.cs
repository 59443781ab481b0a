/*
 * Cycles through objs one at a time with a 1-based counter. Awake shows only the first and, if
 * ColorChanger.obj exists, gives it that object's material. changeObject hides the current object,
 * advances with wraparound, shows the next and passes its material to ColorChanger.
 * changeObjectNew cycles the same way without touching ColorChanger.
 */
using UnityEngine;

public class ObjectChangeController : MonoBehaviour {
	public GameObject[] objs;
	int obj_number;
	public static ObjectChangeController instance;
	void Awake(){
		instance=this;
		obj_number=1;
		disableObjs();
		objs[obj_number-1].gameObject.SetActive(true);

		if (ColorChanger.obj)
		   ColorChanger.obj.SetMaterial(objs[obj_number - 1].gameObject.GetComponent<SpriteRenderer>().material);
	
	}

	void disableObjs(){
		for(int i=0;i<objs.Length;i++){
			objs[i].gameObject.SetActive(false);
		}
	}

	public void changeObject(){
		if(ColorChanger.obj == null)
		{
			// The SetMaterial call below needs ColorChanger.obj, so GameController's colour slider
			// is activated first when it is missing.
			GameController.instance.activeColorSlider();
		}
		
		objs[obj_number-1].gameObject.SetActive(false);
		obj_number=obj_number+1;
		// With 3 objects the counter goes 3 to 4, which wraps back to 1 and index 0.
		if(obj_number>objs.Length){
			obj_number=1;
		}
		objs[obj_number-1].gameObject.SetActive(true);
		ColorChanger.obj.SetMaterial(objs[obj_number-1].gameObject.GetComponent<SpriteRenderer>().material);
	}

    public void changeObjectNew()
    {

        objs[obj_number - 1].gameObject.SetActive(false);
        obj_number = obj_number + 1;
        if (obj_number > objs.Length)
        {
            obj_number = 1;
        }
        objs[obj_number - 1].gameObject.SetActive(true);
    }
}
