/*
 * Gives UI elements press feedback on pointer down unless the exit popup is showing. It plays clip
 * 10 in the Game scene and clip 3 elsewhere.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OnbtnDown : MonoBehaviour ,IPointerDownHandler{

	void Start () {

	}
	
	public void OnPointerDown(PointerEventData eventData)
	{
		if (!BribeviaMoreGames.mee.IsExitShowing) {
			if (SoundManager.Instance) {
				if (Application.loadedLevelName == "Game") {
					SoundManager.Instance.PlayAudioClip (SoundManager.Instance.Clips [10], 1);
				} else {
					SoundManager.Instance.PlayAudioClip (SoundManager.Instance.Clips [3], 1);
				}
			}
			// The negative punch briefly shrinks the element by 0.3 on x and y over 0.15 seconds.
			iTween.PunchScale (gameObject, iTween.Hash ("x", -0.3, "y", -0.3, "time", 0.15, "islocal", true, "easetype", iTween.EaseType.easeInBounce));
		}
	}
}
