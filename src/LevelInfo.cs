/*
 * Serializable list of chess boards, with a linear lookup by id that returns the first match or
 * null.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class LevelInfo
{
    public List<ChessBoard> boards = new List<ChessBoard>();

    public ChessBoard GetBoard(string id)
    {
        for (int i = 0; i < boards.Count; i++)
        {
            if (boards[i].id==id)
            {
                return boards[i];
            }
        }
        return null;
    }
}
