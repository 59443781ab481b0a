using UnityEngine;

/// <summary>
/// The dress-up camera and the effect that flies from an item button to the character.
/// </summary>
public class Presentationtweens : MonoBehaviour
{
    public static Presentationtweens instance;

    /// <summary>
    /// The camera's orthographic size for each item category.
    /// </summary>
    public float[] camSizes;

    public float effectTime = 0.5f;

    private float orgCamSize;

    void Awake()
    {
        instance = this;
        orgCamSize = Camera.main.orthographicSize;
    }

    public void camzoomin(int itemNum)
    {
        Camera.main.orthographicSize = camSizes[itemNum];
    }

    public void resetCameraSize()
    {
        Camera.main.orthographicSize = orgCamSize;
    }

    /// <summary>
    /// Shows the effect at the button and moves it to the character part; the item is put on when
    /// it arrives.
    /// </summary>
    public void animEffect2(Transform button, int itemNum, GameObject part, int objno)
    {
        GameObject eff = GameController.instance.eff1;
        iTween.Stop(eff);
        eff.transform.position = button.position;
        eff.SetActive(true);
        iTween.MoveTo(eff, iTween.Hash("position", part.transform.position, "time", effectTime));
        CancelInvoke("effectArrived");
        Invoke("effectArrived", effectTime);
    }

    void effectArrived()
    {
        GameController.instance.eff1.SetActive(false);
        Changesubbuttons.instance.Assigntxturenow();
    }
}
