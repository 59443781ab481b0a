/*
 * Shows a loading screen: hides one object at once, fades another in, spins this object every
 * frame and adds dots to a label on a timer.
 */
using UnityEngine;

public class BribeviaLoading : MonoBehaviour {

    public GameObject timuzlogo;
    public GameObject plystore;
    public TextMesh loadingTxt;

    void Awake(){

        loadingTxt.text = "Loading.";

        iTween.FadeTo(plystore, iTween.Hash("a", 0, "time", 0.1f, "delay", 0));
        iTween.FadeFrom(timuzlogo, iTween.Hash("a", 0, "time", 1f, "delay", 0.1f));

        InvokeRepeating("loadingprogress",1,0.5f);
        }


	// Update is called once per frame
	void Update () {
        transform.Rotate(Vector3.back * 3);
	}


    void loadingprogress(){

        loadingTxt.text = loadingTxt.text + ".";

        // From 8 characters the label shows one, two, then three dots; the next tick reaches 11
        // and resets in the same call, so four dots never show.
        if (loadingTxt.text.Length > 10)
        {
            loadingTxt.text = "Loading.";
        }

    }
}
