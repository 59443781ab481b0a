/// <summary>
/// Names which transform value, position, rotation or scale, something acts on.
/// </summary>
public enum TransformProperty
{
    position,
    rotation,
    scale
}
