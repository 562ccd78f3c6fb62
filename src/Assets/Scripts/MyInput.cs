using UnityEngine;

/// <summary>
/// Controller reads (Apple TV numbering: A 14, B 13, X 15, Y 12, d-pad 4 up, 5 right, 6 down, 7 left,
/// shoulders 8 and 9, Menu 0) and the keyboard keys that stand for them in the menus.
/// </summary>
public class MyInput : UnitySingleton<MyInput>
{
    const KeyCode A = KeyCode.JoystickButton14;
    const KeyCode B = KeyCode.JoystickButton13;
    const KeyCode X = KeyCode.JoystickButton15;
    const KeyCode Y = KeyCode.JoystickButton12;
    const KeyCode DPadUp = KeyCode.JoystickButton4;
    const KeyCode DPadRight = KeyCode.JoystickButton5;
    const KeyCode DPadDown = KeyCode.JoystickButton6;
    const KeyCode DPadLeft = KeyCode.JoystickButton7;
    const KeyCode LeftShoulder = KeyCode.JoystickButton8;
    const KeyCode RightShoulder = KeyCode.JoystickButton9;
    const KeyCode Menu = KeyCode.JoystickButton0;

    static bool Held(KeyCode k1, KeyCode k2 = KeyCode.None)
    {
        return Input.GetKey(k1) || Input.GetKey(k2);
    }

    static bool Down(KeyCode k1, KeyCode k2 = KeyCode.None)
    {
        return Input.GetKeyDown(k1) || Input.GetKeyDown(k2);
    }

    static float Axis(KeyCode negative, KeyCode positive)
    {
        return (Input.GetKey(positive) ? 1f : 0f) - (Input.GetKey(negative) ? 1f : 0f);
    }

    public bool AcceptButtonDown() { return Down(A, KeyCode.Return); }
    public bool ButtonEscapeDown() { return Down(Menu, KeyCode.Escape); }

    public bool Button1Down() { return Down(A); }
    public bool Button2Down() { return Down(B); }
    public bool Button3Down() { return Down(X); }
    public bool Button4Down() { return Down(Y); }
    public bool Button3() { return Held(X); }
    public bool Button4() { return Held(Y); }

    public bool AxisY1Up() { return Held(DPadUp, KeyCode.UpArrow); }
    public bool AxisY1Down() { return Held(DPadDown, KeyCode.DownArrow); }
    public bool AxisY1GoUp() { return Down(DPadUp, KeyCode.UpArrow); }
    public bool AxisY1GoDown() { return Down(DPadDown, KeyCode.DownArrow); }

    public bool GetGoLeft() { return Held(DPadLeft); }
    public bool GetGoRight() { return Held(DPadRight); }
    public bool GetGoUp() { return Held(DPadUp); }
    public bool GetGoDown() { return Held(DPadDown); }
    public bool GetGoFire1() { return Held(A); }
    public bool GetGoFire2() { return Held(B); }
    public bool GetOneSide() { return Held(LeftShoulder); }
    public bool GetTwoSide() { return Held(RightShoulder); }

    // the second stick, on the keypad
    public float AxisX2() { return Axis(KeyCode.Keypad4, KeyCode.Keypad6); }
    public float AxisY2() { return Axis(KeyCode.Keypad2, KeyCode.Keypad8); }
}
