/*
 * Makes an object pulse with an endless ping-pong iTween that scales it by Val, optionally also
 * tinting toward colr. Awake records the starting scale and Image color, and these are restored
 * whenever the object is enabled or disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class TweenLoop : MonoBehaviour
{

    [SerializeField]
    float _time = 1.5f;
    /// <summary>
    /// Multiplier, not a target: with 1.1 and a scale of 1, the object grows to 1.1 and comes back.
    /// </summary>
    [SerializeField]
    float Val = 1.1f;
    private Vector3 orgScale = Vector3.one;
    private Color orgColor;
    public bool needColor = false;
    public Color colr = Color.gray;
    void Awake()
    {
        orgScale = transform.localScale;
        if (GetComponent<Image>())
        {
            orgColor = GetComponent<Image>().color;
        }
    }

    void Start()
    {
        iTween.ScaleBy(gameObject, iTween.Hash("x", Val, "y", Val,
            "time", _time, "loopType", iTween.LoopType.pingPong, "islocal", true, "easeType", iTween.EaseType.linear));
       
        if (needColor)
        {
            iTween.ColorTo(this.gameObject, iTween.Hash("color", colr,
                "time", _time, "loopType", iTween.LoopType.pingPong));
        }
    }
    void onUpdateVal(float val)
    {
        Debug.Log("--" + val);
    }
    /// <summary>
    /// Restoring here undoes any mid-tween scale or color left over from the last run.
    /// </summary>
    void OnEnable()
    {
        transform.localScale = orgScale;
        if (GetComponent<Image>())
        {
            GetComponent<Image>().color = orgColor;
        }
    }
    void OnDisable()
    {
        transform.localScale = orgScale;
        if (GetComponent<Image>())
        {
            GetComponent<Image>().color = orgColor;
        }
    }
}
