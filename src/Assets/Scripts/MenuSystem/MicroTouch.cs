using UnityEngine;

/// <summary>
/// One finger on the screen this frame (screen pixels, bottom-left origin).
/// When there are no real touches, the mouse stands in for one finger.
/// </summary>
public class MicroTouch
{
    public Vector2 position;
    public TouchPhase phase;
    public int fingerId;

    public static MicroTouch[] GatherMicroTouches()
    {
        Touch[] touches = Input.touches;
        if (touches.Length > 0)
        {
            MicroTouch[] micro_touches = new MicroTouch[touches.Length];
            for (int i = 0; i < touches.Length; i++)
            {
                micro_touches[i] = new MicroTouch();
                micro_touches[i].position = touches[i].position;
                micro_touches[i].phase = touches[i].phase;
                micro_touches[i].fingerId = touches[i].fingerId;
            }
            return micro_touches;
        }

        MicroTouch mouse = new MicroTouch();
        mouse.position = Input.mousePosition;
        if (Input.GetMouseButtonDown(0))
            mouse.phase = TouchPhase.Began;
        else if (Input.GetMouseButtonUp(0))
            mouse.phase = TouchPhase.Ended;
        else if (Input.GetMouseButton(0))
            mouse.phase = TouchPhase.Moved;
        else
            return new MicroTouch[0];
        return new MicroTouch[] { mouse };
    }
}
