/*
 * While the mouse button is held, eases the object toward the pointer but never more than 2 units
 * from its start. On release it eases back to the start.
 */
using UnityEngine;

public class LimitInCircle : MonoBehaviour {


	public Vector3 mousePos;
	public Vector3 initialPos;

	void Start () {
	 	initialPos = transform.position;
	}

	void Update () {
		if(Input.GetMouseButton(0))
		{
			mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			mousePos.z = initialPos.z;
			Vector3 dir = mousePos - initialPos;
			// For example, a pointer 5 units away becomes an offset 2 units long in the same
			// direction.
			dir = Vector3.ClampMagnitude(dir, 2f);
			transform.position = Vector3.Lerp(transform.position, initialPos + dir, Time.deltaTime * 15);
		}
		else
		{
			transform.position = Vector3.Lerp(transform.position, initialPos, Time.deltaTime * 15);
		}
	}
}
