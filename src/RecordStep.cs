using UnityEngine;

/// <summary>
/// One played step, as GameModel.PlayAStep found both squares before the move.
/// </summary>
[System.Serializable]
public class RecordStep
{
    public Vector2 posFrom;
    public Vector2 posTo;
    public ChessKind chessKindFrom;
    public ChessKind chessKindTo;
    public Camp campFrom;
    public Camp campTo;
    public Camp nowWhoPlay;
    public bool hasReachTo;
}
