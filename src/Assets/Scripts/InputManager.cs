/*
 * Wraps Unity's legacy Input API behind named methods so callers never spell axis or button names.
 * Button methods use GetButtonDown, which is true only on the frame the press begins. Every name
 * must be defined in the project's input settings, or Unity raises an error at the call.
 */
using UnityEngine;
public static class InputManager
{
    //ButtonAxis
    public static float HzButton()
    {
        // GetAxis returns a smoothed value from -1 to 1 rather than a pressed flag.
        return Input.GetAxis("Hz_Button");
    }
    public static float VtButton()
    {
        return Input.GetAxis("Vt_Button");
    }

    //Keyboard Buttons
    public static bool LeftArrow()
    {
        return Input.GetButtonDown("Left");
    }
    public static bool RightArrow()
    {
        return Input.GetButtonDown("Right");
    }
    public static bool UpArrow()
    {
        return Input.GetButtonDown("Up");
    }
    public static bool DownArrow()
    {
        return Input.GetButtonDown("Down");
    }
    public static bool LeftClick()
    {
        return Input.GetButtonDown("Left_Click");
    }
    public static bool RightClick() 
    {
        return Input.GetButtonDown("Right_Click");
    }
    public static bool MidClick()
    {
        return Input.GetButtonDown("Mid_Click");
    }
    public static bool Enter()
    {
        return Input.GetButtonDown("Enter");
    }
    public static bool Tab()
    {
        return Input.GetButtonDown("Tab");
    }
    public static bool Escape()
    {
        return Input.GetButtonDown("Escape");
    }
    public static bool Space()
    {
        return Input.GetButtonDown("Space");
    }
    public static bool One()
    {
        // Polled every frame by GameManager to select satellites 1 to 4.
        return Input.GetButtonDown("1");
    }
    public static bool Two()
    {
        return Input.GetButtonDown("2");
    }
    public static bool Three()
    {
        return Input.GetButtonDown("3");
    }
    public static bool Four()
    {
        return Input.GetButtonDown("4");
    }
    public static bool F1()
    {
        return Input.GetButtonDown("F1");
    }
}
