using UnityEngine;

public static class UIEffects
{
    // Sets GUI.matrix to a small rocking about the rect's center; reset it after drawing.
    public static void Wiggle( Rect r)
    {
        GUI.matrix = Matrix4x4.identity;
        GUIUtility.RotateAroundPivot( Mathf.Sin( Time.unscaledTime * 8f) * 2f, r.center);
    }
}
