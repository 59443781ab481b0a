using UnityEngine;

/// <summary>
/// Sits on each item button; objnum is the item's index within its category.
/// </summary>
public class SubbtnsClick : MonoBehaviour
{
    public int objnum;
}
