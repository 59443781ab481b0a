/*
 * On a collider click, plays click clip 3, then by object name loads the Menu scene or posts the
 * captured image.
 */
using UnityEngine;

public class OnMouseClick : MonoBehaviour {

	void Start () {
	
	}
	void OnMouseDown() {
		if (SoundManager.Instance) {
					SoundManager.Instance.PlayAudioClip (SoundManager.Instance.Clips [3], 1);
				}

		switch(name){
		case "closebtn":
			Application.LoadLevel ("Menu");
			break;
		case "sharebtn":
			capture.instance.postimage();
			break;
		}
	}
}
