/*
 * Holds one level's light, stand, water and microscope objects and handles clicks on the light
 * stand. A raycast hit on the collider named "light_stand" toggles the light through
 * LevelsManager.ActivateLight, tints the stand white when on or grey when off and plays the switch
 * sound. Nothing happens while LevelsManager's light lock is showing.
 */
using UnityEngine;


public class MyLevel : MonoBehaviour
{
	public GameObject light;      // Parent of both spotlight and glowlight...
	public GameObject stand;
	public GameObject waterObj;
	public GameObject microScopeObj;
	public static MyLevel instace;

	void Awake()
	{
		instace = this;
		// The light starts hidden, and LevelsManager.Start decides what happens next.
		if (light)
			light.SetActive(false);
	}


	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Only colliders within 100 units of the camera are hit.
			if (Physics.Raycast(ray, out hit, 100))
			{
				if (hit.collider.name == "light_stand")
				{
					if (LevelsManager.Instance.lightLock.activeSelf)
					{
						// do nothing..
					}
					else
					{
						if (!light.activeSelf)
						{
							LevelsManager.Instance.ActivateLight(true);
							stand.GetComponent<SpriteRenderer>().color = Color.white;

						}
						else
						{
							LevelsManager.Instance.ActivateLight(false);
							stand.GetComponent<SpriteRenderer>().color = Color.grey;

						}
						InGameSounds.instance.PlaySound(InGameSounds.lightSwitch);
					}
				}
			}
		}
	}

	void UnlockLight()
	{
		// Storing 1 makes checkLightLock hide the lock, and it stays hidden on later loads.
		PlayerPrefs.SetInt("lightLock", 1);
		LevelsManager.Instance.checkLightLock();
	}


}
