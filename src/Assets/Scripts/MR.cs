using UnityEngine;

/// <summary>
/// Screen rectangles. The menus lay out in an area: the whole screen when upright,
/// a centered upright column of it in landscape.
/// </summary>
public static class MR
{
    public static bool LS
    {
        get
        {
            return Screen.width > Screen.height;
        }
    }

    public static float MINAXIS
    {
        get
        {
            return Mathf.Min( Screen.width, Screen.height);
        }
    }

    public static float W
    {
        get
        {
            return LS ? Screen.height * 0.75f : Screen.width;
        }
    }

    public static float H
    {
        get
        {
            return Screen.height;
        }
    }

    public static float X
    {
        get
        {
            return (Screen.width - W) / 2;
        }
    }

    public static float Y
    {
        get
        {
            return 0;
        }
    }

    // how far down the area starts, in pixels
    public static float YS
    {
        get
        {
            return Y;
        }
    }

    public static float FX
    {
        get
        {
            return 0;
        }
    }

    public static float FW
    {
        get
        {
            return Screen.width;
        }
    }

    // fractions of the area
    public static Rect SR( float x, float y, float w, float h)
    {
        return new Rect( X + W * x, Y + H * y, W * w, H * h);
    }

    // fractions of the full screen
    public static Rect FR( float x, float y, float w, float h)
    {
        return new Rect( FX + FW * x, Screen.height * y, FW * w, Screen.height * h);
    }

    // fractions of the full screen, for the surface test screens
    public static Rect SRS( float x, float y, float w, float h)
    {
        return FR( x, y, w, h);
    }
}
