/*
 * Hides the loading text, shows it one second later, and deactivates the whole object when a new
 * level loads.
 */
using UnityEngine;

public class Loading : MonoBehaviour {

    public GameObject loadingTxt;

	void Awake () {
        loadingTxt.SetActive(false);
        Invoke("showloading",1);
	}

    void showloading()
    {
        loadingTxt.SetActive(true);
    }
    
    void OnLevelWasLoaded(int level)
    {
        gameObject.SetActive(false);
    }
}
