/*
 * Shows corner markers around a board square from eight neighbour flags. Show first copies the
 * flags into the public fields. It then switches each of the four corner arrays between two modes
 * chosen by Center. Each array is indexed 0, 1 and 2, so each needs at least three objects. In
 * outer mode only index 0 can show, and only when both of its sides and the diagonal between them
 * are set. In center mode index 0 is hidden and exactly one of index 1 or 2 shows at each corner.
 */
using UnityEngine;

public class CantReachView : MonoBehaviour
{
    public GameObject[] leftUpObj;
    public GameObject[] rightUpObj;
    public GameObject[] rightDownObj;
    public GameObject[] leftDownObj;

    public bool left, right, up, down;
    public bool leftUp, leftDown, rightUp, rightDown;

    public void Show(bool Center, bool left, bool right, bool up, bool down, bool leftUp, bool leftDown, bool rightUp , bool rightDown)
    {
        this.left = left;
        this.right = right;
        this.up = up;
        this.down = down;
        this.leftUp = leftUp;
        this.leftDown = leftDown;
        this.rightUp = rightUp;
        this.rightDown = rightDown;

        // Outer mode: a corner's index-0 object shows only when all three flags for it are true.
        // For example, left=true, up=true and leftUp=false hides leftUpObj[0]. Indices 1 and 2 are
        // switched off first, so nothing from center mode is left showing.
        if (Center == false)
        {
            leftUpObj[1].SetActive(false);leftUpObj[2].SetActive(false);
            rightUpObj[1].SetActive(false); rightUpObj[2].SetActive(false);
            rightDownObj[1].SetActive(false); rightDownObj[2].SetActive(false);
            leftDownObj[1].SetActive(false); leftDownObj[2].SetActive(false);

            if (left & up & leftUp) { leftUpObj[0].SetActive(true); } else { leftUpObj[0].SetActive(false); }
            if (left & down & leftDown) { leftDownObj[0].SetActive(true); } else { leftDownObj[0].SetActive(false); }
            if (right & up & rightUp) { rightUpObj[0].SetActive(true); } else { rightUpObj[0].SetActive(false); }
            if (right & down & rightDown) { rightDownObj[0].SetActive(true); } else { rightDownObj[0].SetActive(false); }


        }
        else
        {
            // Center mode: each corner shows index 1 when neither adjacent side is set, otherwise
            // index 2. For example, left=false and up=true gives leftUpObj[2]. The diagonal flags
            // are stored but not used in this branch.
            leftUpObj[0].SetActive(false);
            rightUpObj[0].SetActive(false);
            rightDownObj[0].SetActive(false);
            leftDownObj[0].SetActive(false);

            if(left == false && up == false) { leftUpObj[1].SetActive(true); leftUpObj[2].SetActive(false); }
            else { leftUpObj[1].SetActive(false); leftUpObj[2].SetActive(true); }

            if (left == false && down == false) { leftDownObj[1].SetActive(true); leftDownObj[2].SetActive(false); }
            else { leftDownObj[1].SetActive(false); leftDownObj[2].SetActive(true); }

            if (right == false && up == false) { rightUpObj[1].SetActive(true); rightUpObj[2].SetActive(false); }
            else { rightUpObj[1].SetActive(false); rightUpObj[2].SetActive(true); }

            if (right == false && down == false) { rightDownObj[1].SetActive(true); rightDownObj[2].SetActive(false); }
            else { rightDownObj[1].SetActive(false); rightDownObj[2].SetActive(true); }

        }
    }
}
