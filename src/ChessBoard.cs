/*
 * Stores one level as two parallel 90-entry lists, square kinds and piece slots, in row-major
 * order of 9 columns by 10 rows with 1-based positions. Init must run before Copy or any lookup,
 * since the lists start empty and Copy writes into existing slots.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One level: 90 squares and 90 chess slots, both indexed by GetIndex.
/// </summary>
[System.Serializable]
public class ChessBoard
{
    public string id;
    public List<ChessBoardKind> board = new List<ChessBoardKind>();
    public List<Chess> chesses = new List<Chess>();
    public bool isTeaching;
    public int teachingNumber;

    public void Init()
    {
        board.Clear(); chesses.Clear();
        for (int i = 0; i < 90; ++i)
        {
            board.Add(ChessBoardKind.Empty);
            Chess c = new Chess();
            // Slot i keeps position GetPos(i), which GetChess's indexing relies on.
            c.pos = GetPos(i);
            chesses.Add(c);
        }
    }

    /// <summary>
    /// Copies into this board's own Chess objects, so the two boards stay separate.
    /// </summary>
    public void Copy(ChessBoard cb)
    {
        id = cb.id;
        for (int i = 0; i < 90; ++i)
        {
            board[i] = cb.board[i];
            chesses[i].pos = cb.chesses[i].pos;
            chesses[i].kind = cb.chesses[i].kind;
            chesses[i].camp = cb.chesses[i].camp;
        }
        isTeaching = cb.isTeaching;
        teachingNumber = cb.teachingNumber;
    }

    public Chess GetChess(Vector2 pos)
    {
        return chesses[GetIndex(pos)];
    }

    public void SetNullChess(Vector2 pos)
    {
        GetChess(pos).kind = ChessKind.None;
        GetChess(pos).camp = Camp.None;
    }

    /// <summary>
    /// 剩余步数：还没走到的格子数
    /// </summary>
    public int GetStepRemain()
    {
        int count = 0;
        for (int i = 0; i < board.Count; i++)
        {
            // Only Empty counts; reached and blocked squares do not.
            if (board[i] == ChessBoardKind.Empty)
            {
                count++;
            }
        }
        return count;
    }

    public static int GetIndex(Vector2 pos)
    {
        // Example: (3,2) gives 1 * 9 + 2 = 11, and GetPos(11) returns (3,2).
        return ((int)pos.y - 1) * 9 + ((int)pos.x - 1);
    }

    public static Vector2 GetPos(int index)
    {
        return new Vector2(index % 9 + 1, index / 9 + 1);
    }

    public static bool InBoard(Vector2 pos)
    {
        return pos.x >= 1 && pos.x <= 9 && pos.y >= 1 && pos.y <= 10;
    }
}
