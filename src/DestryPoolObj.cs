/*
 * Calls DestroyAPS on its own GameObject timeDelay seconds after every enable.
 */
using UnityEngine;

public class DestryPoolObj : MonoBehaviour {
	public float timeDelay=1;

	void OnEnable()
	{
		Invoke ("DestroyMe", timeDelay);
	}

	void DestroyMe()
	{
		gameObject.DestroyAPS ();
	}



}
