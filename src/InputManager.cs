/*
 * Follows a single touch on behalf of callers that use mouse-style names. Update stores the first
 * touch's position and, while a drag is active, the position change from the previous frame.
 * LateUpdate records whether any touch existed, so that during the next frame GetMouseDown and
 * GetMouseUp can compare the current touch count with that result to find press and release edges.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{
    public static InputManager Instance;

    /// <summary>
    /// 安卓触摸情况
    /// touchCount =0 ,up
    /// touchCount =1 ,down
    /// </summary>
    private bool androidDown;
    private int lastTouchCount = 0;

    private Vector2 touchPos;

    private bool touchDownLast = false;

    private Vector2 lastMousePos;

    private Vector2 mouseDrag;

    private bool isDrag;
    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// 手指单点按下
    /// </summary>
    /// <returns></returns>
    public bool GetMouse()
    {
        if (Input.touchCount == 1)
        {
            return true;
        }
        return false;
    }

    public bool GetMouseUp()
    {
        // Becomes true on the first frame with no touches after a frame that had at least one.
        return touchDownLast && Input.touchCount == 0;
    }

    public bool GetMouseDown()
    {
        // Becomes true when exactly one touch appears after a frame with none; if two fingers land
        // together, no press is reported.
        return !touchDownLast && Input.touchCount == 1;
    }

    public float MouseDelta()
    {
        // Always 20; the value does not depend on any input.
        return 20;
    }

    public Vector2 MousePos()
    {
        return touchPos;
    }

    public Vector2 MouseWorldPos()
    {
        return Camera.main.ScreenToWorldPoint(MousePos());
    }

    public Vector2 MouseDrag()
    {

        return mouseDrag;
    }

    private void LateUpdate()
    {
        // Runs after every Update, so the edge tests see the previous frame's state for the whole
        // frame.
        touchDownLast = Input.touches.Length>=1;
    }

    void Update()
    {
        if (Input.touches.Length!=0)
        {
            touchPos = Input.touches[0].position; 
        }
        if (lastTouchCount==0 &&Input.touchCount==1)
        {
            androidDown = true;
        }else
        {
            androidDown = false;
        }
        lastTouchCount = Input.touchCount;



        if (isDrag)
        {
            if (GetMouseUp())
            {
                isDrag = false;
            }
            // A move from (100,200) to (110,190) gives (10,-10); on the release frame touchPos is
            // not updated, so the delta is zero.
            mouseDrag = MousePos() - lastMousePos;
            lastMousePos = MousePos();
        }
        else
        {
            if (GetMouseDown())
            {
                isDrag = true;
                lastMousePos = MousePos();
            }
            // Not dragging always gives a zero delta, including on the frame the press starts.
            mouseDrag = new Vector2(0, 0);
        }
    }
}
