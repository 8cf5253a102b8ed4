/// <summary>
/// Piece type; None marks an empty slot, as hasChess checks.
/// </summary>
public enum ChessKind
{
    None,
    Jiang,
    Ju,
    Ma,
    Pao,
    Xiang,
    Shi,
    Zu
}
