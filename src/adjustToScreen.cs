using UnityEngine;

public class adjustToScreen : MonoBehaviour
{
    public bool ShouldScale;

    public bool scalexy;

    private void Awake()
    {
    }

    private void Start()
    {
        // Only x is remapped; y and z stay as placed. This runs once, so later moves are not
        // readjusted.
        transform.position = new Vector3(UIResolutionSet.newPosX(transform.position.x), transform.position.y, transform.position.z);
        // ShouldScale takes precedence: with both flags set, only the x scale changes.
        if (ShouldScale)
        {
            Vector3 localScale = new Vector3(UIResolutionSet.newScaleValue(transform.localScale.x), transform.localScale.y, transform.localScale.z);
            transform.localScale = localScale;
        }
        else if (scalexy)
        {
            Vector3 localScale2 = new Vector3(UIResolutionSet.newScaleValue(transform.localScale.x), UIResolutionSet.newScaleValue(transform.localScale.y), transform.localScale.z);
            transform.localScale = localScale2;
        }
    }

    private void Update()
    {
    }
}
