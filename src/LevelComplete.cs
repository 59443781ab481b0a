/*
 * Runs the level-complete screen. animatelc shows the canvas, particle camera, buttons and falling
 * stars, animates them in, reveals five other-game icons on staggered Invokes and after 4 seconds
 * calls efffun, which pops the congratulation board in and out. nextgo loads the Menu scene.
 * TakePhoto hides the board and buttons, then has capture take the photo and hide the canvas. Both
 * button handlers do nothing while BribeviaMoreGames.mee.IsExitShowing is true.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour {

	public Camera partical_camera;
	public GameObject cong_board,nextbtn,camerabtn,falling_stars,canvas_lc;
	public GameObject other_gameIcons1;
	public GameObject other_gameIcons2;
	public GameObject other_gameIcons3;
	public GameObject other_gameIcons4;
	public GameObject other_gameIcons5;
	public GameObject image2;

	public static LevelComplete instance;

	/// <summary>
	/// Hiding the board and all five icons at load means they first appear only when animatelc's
	/// timed Invokes fire.
	/// </summary>
	void Awake(){
		instance=this;
		cong_board.gameObject.SetActive(false);
		other_gameIcons1.SetActive(false);
		other_gameIcons2.SetActive(false);
		other_gameIcons3.SetActive(false);
		other_gameIcons4.SetActive(false);
		other_gameIcons5.SetActive(false);
	}

	void icon1(){
		other_gameIcons1.SetActive(true);
	}
	void icon2(){
		other_gameIcons2.SetActive(true);
	}
	void icon3(){
		other_gameIcons3.SetActive(true);
	}
	void icon4(){
		other_gameIcons4.SetActive(true);
	}
	void icon5(){
		other_gameIcons5.SetActive(true);
	}

	public void animatelc(){
		canvas_lc.gameObject.SetActive(true);
		partical_camera.gameObject.SetActive(true);
		nextbtn.gameObject.SetActive(true);
		camerabtn.gameObject.SetActive(true);
		image2.gameObject.SetActive(true);
		falling_stars.gameObject.SetActive(true);
		// The icons appear 0.2 seconds apart, from 2.5 to 3.3 seconds, right after the next button
		// starts scaling in at 2.4 seconds.
		Invoke("icon1",2.5f);
		Invoke("icon2",2.7f);
		Invoke("icon3",2.9f);
		Invoke("icon4",3.1f);
		Invoke("icon5",3.3f);


		iTween.ScaleFrom(nextbtn.gameObject, iTween.Hash("x", 0.01, "y", 0.01, "time", 0.7, "delay", 2.4, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		iTween.ScaleFrom(camerabtn.gameObject, iTween.Hash("x", 0.01, "y", 0.01, "time", 0.7, "delay", 3, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveFrom(image2,iTween.Hash("x",-800,"time",1.5,"delay",-1.5,"easetype",iTween.EaseType.easeOutBack, "islocal", true));

		Invoke ("efffun",4);
	}

	void closecong(){
		cong_board.SetActive(false);
	}

	void efffun(){
		cong_board.gameObject.SetActive(true);
		// The board grows from 0.01 scale over 0.5 seconds, punches at 1.5 seconds and starts
		// shrinking at 2.3 seconds, and closecong hides it at 2.5 seconds.
		iTween.ScaleFrom(cong_board.gameObject, iTween.Hash("x", 0.01, "y", 0.01, "time", 0.5, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		iTween.PunchScale(cong_board.gameObject, iTween.Hash("x", 0.3, "y", 0.3, "time", 1.5, "delay", 1.5, "islocal", true, "easetype", iTween.EaseType.easeInBack));
		iTween.ScaleTo(cong_board.gameObject, iTween.Hash("x", 0.01, "y", 0.01, "time", 0.5, "delay", 2.3, "islocal", true, "easetype", iTween.EaseType.easeOutBack));

		Invoke ("closecong",2.5f);
	}

	public void nextgo(){
		if(!BribeviaMoreGames.mee.IsExitShowing) {
			canvas_lc.gameObject.SetActive(false);
			nextbtn.gameObject.SetActive(false);
			camerabtn.gameObject.SetActive(false);
			cong_board.gameObject.SetActive(false);

			Application.LoadLevel("Menu");
		}
	}

	public void afterphoto() {
		GameController.instance.char_obj.SetActive (false);
	}

	public void TakePhoto(){
		if(!BribeviaMoreGames.mee.IsExitShowing) {
			if (SoundManager.Instance) {
				SoundManager.Instance.PlayAudioClip (SoundManager.Instance.Clips [4], 1);
			}
			cong_board.gameObject.SetActive (false);
			nextbtn.gameObject.SetActive (false);
			camerabtn.gameObject.SetActive (false);
			// The capture waits 0.3 seconds so that it runs after the board and buttons above have
			// been deactivated.
			Invoke ("takepic", 0.3f);
		}
	}

	void takepic(){
		capture.instance.capturephoto();
		canvas_lc.gameObject.SetActive(false);
	}
}
