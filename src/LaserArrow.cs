/// <summary>
/// Four directions, top, left, right and bottom, numbered 0 to 3 in order.
/// </summary>
public enum LaserArrow
{
    top,
    left,
    right,
    bottom
}
