using UnityEngine;

/// <summary>
/// Remaps positions and scales laid out for 1280x720 to the screen's aspect ratio.
/// </summary>
public static class UIResolutionSet
{
    private static float Factor()
    {
        return ((float)Screen.width / Screen.height) / (1280f / 720f);
    }

    public static float newPosX(float x)
    {
        return x * Factor();
    }

    public static float newScaleValue(float value)
    {
        return value * Factor();
    }
}
