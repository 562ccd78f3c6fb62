using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Textures from Resources/Textures, each loaded once, on first use.
/// </summary>
public static class LAZY
{
    static Dictionary<string, Texture2D> loaded = new Dictionary<string, Texture2D>();

    static Texture2D Get(string name)
    {
        Texture2D t2d;
        if (!loaded.TryGetValue(name, out t2d))
        {
            t2d = Resources.Load<Texture2D>("Textures/" + name);
            loaded[name] = t2d;
        }
        return t2d;
    }

    public static Texture2D t2d_white32x32 { get { return Get("t2d_white32x32"); } }
    public static Texture2D t2d_smiley { get { return Get("t2d_smiley"); } }
    public static Texture2D t2d_horizontal_analog { get { return Get("t2d_horizontal_analog"); } }
    public static Texture2D t2d_vertical_analog { get { return Get("t2d_vertical_analog"); } }
    public static Texture2D t2d_analog_xy1 { get { return Get("t2d_analog_xy1"); } }
    public static Texture2D t2d_splash_obvovio_and_dog { get { return Get("t2d_splash_obvovio_and_dog"); } }
    public static Texture2D t2d_pause { get { return Get("t2d_pause"); } }
    public static Texture2D t2d_toggle_size { get { return Get("t2d_toggle_size"); } }
    public static Texture2D t2d_camera_solid { get { return Get("t2d_camera_solid"); } }
    public static Texture2D t2d_camera_x { get { return Get("t2d_camera_x"); } }
    public static Texture2D t2d_rect_rounded25 { get { return Get("t2d_rect_rounded25"); } }
    public static Texture2D t2d_pure_arrow_up { get { return Get("t2d_pure_arrow_up"); } }
    public static Texture2D t2d_newgame { get { return Get("t2d_newgame"); } }
    public static Texture2D t2d_gamecenter { get { return Get("t2d_gamecenter"); } }
    public static Texture2D t2d_facebook { get { return Get("t2d_facebook"); } }
    public static Texture2D t2d_twitter { get { return Get("t2d_twitter"); } }
    public static Texture2D touchbar_4x1 { get { return Get("touchbar_4x1"); } }
}
