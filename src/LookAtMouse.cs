/*
 * While the mouse button is held, eases the object toward the pointer's world x and y, keeping its
 * own z, then clamps x and y to the min and max bounds. Otherwise it eases back to its start
 * position.
 */
using UnityEngine;

public class LookAtMouse : MonoBehaviour {

	public float speed;
	Vector3 initialPos;
	public float minX,maxX,minY,maxY;
	public Transform Obj;

	void Start () {
		Obj = this.transform;
		initialPos = transform.position;
	}
	
	void Update () {
		if(Input.GetMouseButton(0)){
			Vector3 newPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// At 60 frames per second the factor is about 0.17, so each frame closes roughly a
			// sixth of the remaining gap.
			transform.position = Vector3.Lerp(transform.position, new Vector3(newPos.x,newPos.y,transform.position.z), Time.deltaTime * 10);

			float fValueClampedX = Mathf.Clamp(transform.position.x, minX, maxX);
			float fValueClampedY = Mathf.Clamp(transform.position.y, minY, maxY);
			Vector3 finalpos = new Vector3(fValueClampedX,fValueClampedY,transform.position.z);
			transform.position  = finalpos;
		}else{
			transform.position = Vector3.Lerp(transform.position, initialPos, Time.deltaTime * 10);
		}
	}
}
