using UnityEngine;

/// <summary>
/// What kind of machine we run on, from Application.platform.
/// TV: a television driven by a controller (options can toggle it).
/// </summary>
public class configure : UnitySingleton<configure>
{
    public bool TV;
    public bool PC;
    public bool hasTouch;

    void Awake()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
            case RuntimePlatform.IPhonePlayer:
                hasTouch = true;
                break;
            case RuntimePlatform.tvOS:
                TV = true;
                break;
            default:
                PC = true;
                break;
        }
    }

    // the controller is the only input
    public bool CTRLR
    {
        get
        {
            return TV;
        }
    }

    // a fixed screen, nothing touches it
    public bool Monitor
    {
        get
        {
            return !hasTouch;
        }
    }

    public bool UseUnityInput
    {
        get
        {
            return SETTINGS.EnableUnityInput;
        }
    }
}
