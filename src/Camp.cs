/// <summary>
/// Side of a piece; None marks an empty chess slot.
/// </summary>
public enum Camp
{
    None,
    Red,
    Black
}
