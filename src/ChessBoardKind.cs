/// <summary>
/// Square state; GetStepRemain counts Empty, moves never land on CantReach.
/// </summary>
public enum ChessBoardKind
{
    CantReach,
    Empty,
    HasReached
}
