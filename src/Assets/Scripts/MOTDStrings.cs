using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Messages of the day: the "motd:" lines of the remote configuration, shown one after another.
/// </summary>
public class MOTDStrings
{
    const float SecondsPerMessage = 5.0f;

    public bool messageChanged;

    List<string> messages = new List<string>();
    int shownStep;

    public static MOTDStrings Create()
    {
        MOTDStrings motd = new MOTDStrings();
        foreach( string line in SETTINGS.GetStoredRemoteConfig().Split( '\n'))
        {
            if( line.StartsWith( "motd:"))
                motd.messages.Add( line.Substring( 5).Trim());
        }
        return motd;
    }

    public bool ReadyForDisplay()
    {
        return messages.Count > 0;
    }

    // timer: seconds the messages have been on show; each message has its turn of SecondsPerMessage
    public void OnGUI_Manual( float timer, Rect r)
    {
        int step = (int)(timer / SecondsPerMessage);
        if( step != shownStep)
        {
            shownStep = step;
            messageChanged = true;
        }

        GUIStyle gst = OurStyles.LABELCJ( 14);
        gst.wordWrap = true;
        UIEffects.Wiggle( r);
        GUI.Label( r, messages[ step % messages.Count], gst);
    }
}
