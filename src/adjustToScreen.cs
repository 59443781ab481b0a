/*
 * Once, at Start, remaps the object's x position through UIResolutionSet and, depending on two
 * flags, its scale as well.
 */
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
        transform.position = new Vector3(UIResolutionSet.newPosX(transform.position.x), transform.position.y, transform.position.z);
        // ShouldScale wins: with both flags set, only the x scale is remapped and scalexy is
        // ignored.
        if (ShouldScale)
        {
            transform.localScale = new Vector3(UIResolutionSet.newScaleValue(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }
        else if (scalexy)
        {
            transform.localScale = new Vector3(UIResolutionSet.newScaleValue(transform.localScale.x), UIResolutionSet.newScaleValue(transform.localScale.y), transform.localScale.z);
        }
    }

    private void Update()
    {
    }
}
