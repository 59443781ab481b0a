/*
 * Button handlers that each load a scene by name; changescene and changederssing load the same
 * scene.
 */
using UnityEngine;

public class changescene1 : MonoBehaviour {
    

    public GameObject play;

	public void changescene () {

        Application.LoadLevel("Game");
	
	}

    public void changespa()
    {
        Application.LoadLevel("InGame");
    }

    public void changederssing()
    {
        Application.LoadLevel("Game");
    }

    public void playbutton() {

        Application.LoadLevel("levelselection");
    }
}
