/*
 * Computes where a piece may move under xiangqi rules on a board that can contain blocked squares.
 * UpdateNextPos clears nextPos and, for each of four straight and four diagonal directions,
 * applies the rule for the piece's kind; Slide handles the line movers and AddIfCanGo the single
 * targets. A target is refused off the board, on a CantReach square or on a piece of the same
 * camp. GameCtrl accepts a move only to a square listed in nextPos.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A piece on its square. Red sits at the bottom (y 6–10) and moves toward y 1; black sits at the
/// top (y 1–5). The river lies between y 5 and y 6.
/// </summary>
[System.Serializable]
public class Chess
{
    public Vector2 pos;
    public ChessKind kind;
    public Camp camp;
    public List<Vector2> nextPos = new List<Vector2>();

    public bool hasChess
    {
        get { return kind != ChessKind.None; }
    }

    /// <summary>
    /// Row i of each table pairs one straight and one diagonal direction, so the loop over i covers
    /// all eight.
    /// </summary>
    private static readonly int[,] straight = { { 1, 0 }, { -1, 0 }, { 0, 1 }, { 0, -1 } };
    private static readonly int[,] diagonal = { { 1, 1 }, { 1, -1 }, { -1, 1 }, { -1, -1 } };

    /// <summary>
    /// 更新下一步可以走的位置
    /// </summary>
    public void UpdateNextPos(ChessBoard cb)
    {
        nextPos.Clear();
        for (int i = 0; i < 4; i++)
        {
            int dx = straight[i, 0], dy = straight[i, 1];
            int ex = diagonal[i, 0], ey = diagonal[i, 1];
            switch (kind)
            {
                case ChessKind.Jiang:
                    if (InPalace(Offset(dx, dy))) AddIfCanGo(cb, Offset(dx, dy));
                    break;
                case ChessKind.Shi:
                    if (InPalace(Offset(ex, ey))) AddIfCanGo(cb, Offset(ex, ey));
                    break;
                case ChessKind.Xiang:
                    // 象眼被堵或过河都不能走
                    if (OwnSide(Offset(2 * ex, 2 * ey)) && ChessBoard.InBoard(Offset(2 * ex, 2 * ey)) && !cb.GetChess(Offset(ex, ey)).hasChess)
                        AddIfCanGo(cb, Offset(2 * ex, 2 * ey));
                    break;
                case ChessKind.Ma:
                    // 蹩马腿
                    if (ChessBoard.InBoard(Offset(dx, dy)) && !cb.GetChess(Offset(dx, dy)).hasChess)
                    {
                        // With dx = 1, dy = 0 the targets are (+2, +1) and (+2, -1); the leg
                        // checked above is the single straight step.
                        AddIfCanGo(cb, Offset(2 * dx + dy, 2 * dy + dx));
                        AddIfCanGo(cb, Offset(2 * dx - dy, 2 * dy - dx));
                    }
                    break;
                case ChessKind.Ju:
                    Slide(cb, dx, dy, false);
                    break;
                case ChessKind.Pao:
                    Slide(cb, dx, dy, true);
                    break;
                case ChessKind.Zu:
                    int forward = camp == Camp.Red ? -1 : 1;
                    // A red pawn at y 5 or less has crossed; e.g. red at (5,7) may go only to
                    // (5,6), but at (5,5) also to (4,5) and (6,5). A pawn never moves backward.
                    bool crossed = camp == Camp.Red ? pos.y <= 5 : pos.y >= 6;
                    if (dy == forward || (dy == 0 && crossed)) AddIfCanGo(cb, Offset(dx, dy));
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Along one line up to the first piece or blocked square. Ju takes the first piece if it is an
    /// enemy; Pao jumps it and takes the next piece behind it if that is an enemy.
    /// </summary>
    private void Slide(ChessBoard cb, int dx, int dy, bool jump)
    {
        bool screened = false;
        for (int step = 1; ChessBoard.InBoard(Offset(step * dx, step * dy)); step++)
        {
            Vector2 p = Offset(step * dx, step * dy);
            Chess c = cb.GetChess(p);
            // A blocked square ends the line for both kinds, even beyond a Pao's screen.
            if (cb.board[ChessBoard.GetIndex(p)] == ChessBoardKind.CantReach) return;
            if (!c.hasChess)
            {
                // Empty squares past the screen are passed over but not added, so a Pao lands
                // beyond its screen only by capturing.
                if (!screened) nextPos.Add(p);
                continue;
            }
            if (jump && !screened)
            {
                screened = true;
                continue;
            }
            // Example: a Pao at (2,8) moving up, with a piece at (2,6) and an enemy at (2,3), gets
            // (2,7) and (2,3).
            if (c.camp != camp) nextPos.Add(p);
            return;
        }
    }

    private void AddIfCanGo(ChessBoard cb, Vector2 p)
    {
        if (ChessBoard.InBoard(p) && cb.board[ChessBoard.GetIndex(p)] != ChessBoardKind.CantReach && !(cb.GetChess(p).hasChess && cb.GetChess(p).camp == camp))
        {
            nextPos.Add(p);
        }
    }

    private Vector2 Offset(int dx, int dy)
    {
        return new Vector2(pos.x + dx, pos.y + dy);
    }

    private bool InPalace(Vector2 p)
    {
        // Palace: columns 4–6, and rows 8–10 for red or 1–3 for black.
        return p.x >= 4 && p.x <= 6 && OwnSide(p) && (camp == Camp.Red ? p.y >= 8 : p.y <= 3);
    }

    private bool OwnSide(Vector2 p)
    {
        return camp == Camp.Red ? p.y >= 6 : p.y <= 5;
    }
}
