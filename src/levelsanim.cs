using UnityEngine;

public class levelsanim : MonoBehaviour {

    private Vector3 orgScale;

    private void Awake()
    {
        // The scale is saved before any tween starts, so a click can restore it.
        orgScale = this.transform.localScale;
    }

    private void OnEnable()
    {
        // Grows to 1.3 times the saved scale and back, 4 seconds each way.
        iTween.ScaleTo(gameObject, iTween.Hash("scale", orgScale * 1.3f, "time", 4, "loopType", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear));
    }

    private void OnMouseDown()
    {
        iTween.Stop(gameObject);
        this.transform.localScale = orgScale;
    }
}
