using UnityEngine;

/// <summary>
/// Our GUIStyles; font sizes are given for an area 320 pixels wide and scaled to the real one.
/// </summary>
public static class OurStyles
{
    static int Scaled( int fontsize)
    {
        return (int)(fontsize * MR.W / 320f);
    }

    static GUIStyle LABEL( int fontsize, TextAnchor alignment, bool wordWrap)
    {
        GUIStyle gst = new GUIStyle();
        gst.fontSize = Scaled( fontsize);
        gst.alignment = alignment;
        gst.wordWrap = wordWrap;
        gst.normal.textColor = Color.white;
        return gst;
    }

    public static GUIStyle LABELLJ( int fontsize)
    {
        return LABEL( fontsize, TextAnchor.MiddleLeft, false);
    }

    public static GUIStyle LABELCJ( int fontsize)
    {
        return LABEL( fontsize, TextAnchor.MiddleCenter, false);
    }

    public static GUIStyle LABELRJ( int fontsize)
    {
        return LABEL( fontsize, TextAnchor.MiddleRight, false);
    }

    public static GUIStyle LABELULX( int fontsize)
    {
        return LABEL( fontsize, TextAnchor.UpperLeft, true);
    }

    public static GUIStyle LABELURX( int fontsize)
    {
        return LABEL( fontsize, TextAnchor.UpperRight, true);
    }

    public static GUIStyle BUTTONBASE( int fontsize)
    {
        GUIStyle gst = new GUIStyle( GUI.skin.button);
        gst.fontSize = Scaled( fontsize);
        return gst;
    }
}
