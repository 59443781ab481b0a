/// <summary>
/// Picks one of the three axes, x, y or z, by name.
/// </summary>
public enum Direction
{
    x,
    y,
    z
}
