/*
 * Activates the in-game canvas as soon as this object wakes.
 */
using UnityEngine;

public class IngameController : MonoBehaviour
{
	public GameObject ingameCanvas;

	private void Awake()
	{
		ingameCanvas.SetActive(true);
	}
}
