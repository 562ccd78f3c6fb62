using UnityEngine;

/// <summary>
/// Leaves for the destination scene on the Escape key or DoEscape().
/// Adding it makes the main menu the destination; callers may set another after.
/// </summary>
public class Escape : MonoBehaviour
{
    public static string destination;

    void Awake()
    {
        destination = mainmenu.s_Mainmenu;
    }

    void Update()
    {
        if( Input.GetKeyDown(KeyCode.Escape))
            DoEscape();
    }

    public void DoEscape()
    {
        AUDIO.PlayAccept();
        STATE.GotoScene( destination);
    }
}
