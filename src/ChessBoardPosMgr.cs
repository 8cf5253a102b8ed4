using UnityEngine;

/// <summary>
/// Maps between 1-based board coordinates (1–9, 1–10) and world or screen positions, using marker
/// objects placed on squares. Cell size comes from their spacing, so moving a marker rescales the
/// whole grid.
/// </summary>
public class ChessBoardPosMgr : MonoBehaviour
{
    public static ChessBoardPosMgr Instance;

    public GameObject object1_1;
    public GameObject object1_2;
    public GameObject object2_1;

    private void Awake()
    {
        Instance = this;
    }

    #region  属性
    /// <summary>
    /// Spacing is a plain difference, so it is negative when the markers are placed that way.
    /// </summary>
    public float lengthX
    {
        get
        {
            return object1_2.transform.position.x - object1_1.transform.position.x;
        }
    }

    public float lengthY
    {
        get
        {
            return object2_1.transform.position.y - object1_1.transform.position.y;
        }
    }
    #endregion

    #region  坐标转换
    /// <summary>
    /// 根据棋盘坐标（1-9, 1-10）获得世界坐标
    /// </summary>
    public Vector3 GetWorldPos(Vector2 chessPos)
    {
        // Example: chessPos (3, 2) with lengthX 1 and lengthY 1.2 gives object1_1's position plus
        // (2, 1.2, 0).
        return object1_1.transform.position + new Vector3((chessPos.x - 1) * (object1_2.transform.position.x - object1_1.transform.position.x), (chessPos.y - 1) * (object2_1.transform.position.y - object1_1.transform.position.y), 0);
    }

    /// <summary>
    /// 根据屏幕坐标获得棋盘坐标（1-9， 1-10方向） 
    /// </summary>
    public Vector2 GetBoardPos(Vector2 mousePos)
    {
        // Camera.main must exist, or this throws.
        Vector2 mousePos_wo = Camera.main.ScreenToWorldPoint(mousePos);
        // The origin sits half a cell below and left of square (1,1), so a point within half a
        // cell of a square's centre maps to that square.
        Vector2 basePos = new Vector2(object1_1.transform.position.x - 0.5f * lengthX, object1_1.transform.position.y - 0.5f * lengthY); 

        float posIndex_x = (mousePos_wo.x - basePos.x) / lengthX;
        float posIndex_y = (mousePos_wo.y - basePos.y) / lengthY;

        // Flooring gives 1 for 0.4 and 0 for -0.4, so a point outside the low edges reads as
        // row or column 0 or less; values off the board are left for the caller to reject.
        return new Vector2(Mathf.FloorToInt(posIndex_x)+1, 1 + Mathf.FloorToInt(posIndex_y));
    }
    #endregion
}
