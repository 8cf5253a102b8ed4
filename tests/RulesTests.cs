/*
 * Checks each piece's move list on a board built directly, without the host: Board places pieces
 * on a fresh ChessBoard, and Next asks one piece for its moves. Red's side has the larger y and
 * moves toward smaller y. The assembly attribute runs all tests one at a time because they share
 * static state: PlayerPrefs, Screen.height, the console writer and the stub engine's object list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The move rules, each with its blocking case, on an open board.
/// </summary>
public class RulesTests
{
    private static ChessBoard Board(params (int x, int y, ChessKind kind, Camp camp)[] pieces)
    {
        ChessBoard cb = new ChessBoard();
        cb.Init();
        foreach (var p in pieces)
        {
            cb.GetChess(new Vector2(p.x, p.y)).kind = p.kind;
            cb.GetChess(new Vector2(p.x, p.y)).camp = p.camp;
        }
        return cb;
    }

    private static string Next(ChessBoard cb, int x, int y)
    {
        Chess c = cb.GetChess(new Vector2(x, y));
        c.UpdateNextPos(cb);
        // Moves are sorted by y, then x, so "5,8 4,9" lists row 8 before row 9, and a piece with
        // no moves gives an empty string.
        return string.Join(" ", c.nextPos.OrderBy(p => p.y).ThenBy(p => p.x).Select(p => p.x + "," + p.y));
    }

    [Fact]
    public void JiangAndShiStayInTheirPalace()
    {
        ChessBoard cb = Board((4, 8, ChessKind.Jiang, Camp.Red), (5, 2, ChessKind.Jiang, Camp.Black), (6, 3, ChessKind.Shi, Camp.Black), (4, 10, ChessKind.Shi, Camp.Red));
        Assert.Equal("5,8 4,9", Next(cb, 4, 8));
        Assert.Equal("5,1 4,2 6,2 5,3", Next(cb, 5, 2));
        // Black's Shi at (6,3) has no moves: (5,2) holds its own Jiang, and the other diagonals
        // leave the palace.
        Assert.Equal("", Next(cb, 6, 3));
        Assert.Equal("5,9", Next(cb, 4, 10));
    }

    [Fact]
    public void XiangIsBlockedByItsEyeAndNeverCrossesTheRiver()
    {
        ChessBoard cb = Board((3, 6, ChessKind.Xiang, Camp.Red), (2, 7, ChessKind.Zu, Camp.Black));
        // (1,4) and (5,4) cross the river, and the eye of (1,8), at (2,7), is taken, which leaves
        // only (5,8).
        Assert.Equal("5,8", Next(cb, 3, 6));
    }

    [Fact]
    public void MaIsBlockedByItsLegAndNotByItsOwnCamp()
    {
        ChessBoard cb = Board((5, 5, ChessKind.Ma, Camp.Red), (5, 4, ChessKind.Zu, Camp.Red), (7, 6, ChessKind.Zu, Camp.Red), (3, 4, ChessKind.Zu, Camp.Black));
        // The Zu of its own camp at (5,4) blocks (4,3) and (6,3), (7,6) is dropped because it
        // holds an own piece, and the black Zu at (3,4) is a capture.
        Assert.Equal("3,4 7,4 3,6 4,7 6,7", Next(cb, 5, 5));
    }

    [Fact]
    public void JuStopsAtAPieceOrABlockedSquareAndCapturesAnEnemy()
    {
        ChessBoard cb = Board((1, 1, ChessKind.Ju, Camp.Red), (1, 3, ChessKind.Zu, Camp.Black), (4, 1, ChessKind.Zu, Camp.Red));
        cb.board[ChessBoard.GetIndex(new Vector2(3, 1))] = ChessBoardKind.CantReach;
        Assert.Equal("2,1 1,2 1,3", Next(cb, 1, 1));
    }

    [Fact]
    public void PaoCapturesOnlyOverOneScreen()
    {
        ChessBoard cb = Board((1, 1, ChessKind.Pao, Camp.Red), (1, 3, ChessKind.Zu, Camp.Red), (1, 5, ChessKind.Zu, Camp.Black), (3, 1, ChessKind.Zu, Camp.Black), (5, 1, ChessKind.Zu, Camp.Red));
        // Across the screen at (1,3), the black Zu at (1,5) is taken; across (3,1), the next
        // piece, at (5,1), is red and is not.
        Assert.Equal("2,1 1,2 1,5", Next(cb, 1, 1));
        cb.board[ChessBoard.GetIndex(new Vector2(1, 4))] = ChessBoardKind.CantReach;
        Assert.Equal("2,1 1,2", Next(cb, 1, 1));
    }

    [Fact]
    public void ZuGoesSidewaysOnlyAcrossTheRiver()
    {
        ChessBoard cb = Board((5, 6, ChessKind.Zu, Camp.Red), (5, 5, ChessKind.Zu, Camp.Red), (2, 5, ChessKind.Zu, Camp.Black), (3, 6, ChessKind.Zu, Camp.Black));
        Assert.Equal("", Next(cb, 5, 6));
        Assert.Equal("5,4 4,5 6,5", Next(cb, 5, 5));
        Assert.Equal("2,6", Next(cb, 2, 5));
        Assert.Equal("2,6 4,6 3,7", Next(cb, 3, 6));
    }

    [Fact]
    public void CopyLeavesASeparateBoardAndStepsCountTheEmptySquares()
    {
        ChessBoard cb = Board((1, 1, ChessKind.Ju, Camp.Red));
        cb.board[0] = ChessBoardKind.HasReached;
        cb.board[1] = ChessBoardKind.CantReach;
        ChessBoard copy = new ChessBoard();
        copy.Init();
        copy.Copy(cb);
        copy.SetNullChess(new Vector2(1, 1));
        copy.board[2] = ChessBoardKind.HasReached;
        Assert.Equal(ChessKind.Ju, cb.chesses[0].kind);
        // board[0] and board[1] are taken out of the original's count. The copy carries them and
        // also marks board[2], so it counts 87 against 88.
        Assert.Equal(88, cb.GetStepRemain());
        Assert.Equal(87, copy.GetStepRemain());
    }
}
