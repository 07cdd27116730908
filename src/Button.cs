using System;
using UnityEngine;

/// <summary>
/// A touch button of a view. A press tells PressedElement; a release after a press is a click and
/// tells Click, then ClickElement. Nothing reaches a button that is hidden or whose view has its
/// input off.
/// </summary>
public class Button : MonoBehaviour
{
    public Action Click;
    public Action<Button> ClickElement;
    public Action<Button> PressedElement;

    private bool pressed;

    public void Press()
    {
        if (!TakesInput())
        {
            return;
        }
        pressed = true;
        if (PressedElement != null)
        {
            PressedElement(this);
        }
    }

    public void Release()
    {
        bool wasPressed = pressed;
        pressed = false;
        if (!wasPressed || !TakesInput())
        {
            return;
        }
        if (Click != null)
        {
            Click();
        }
        if (ClickElement != null)
        {
            ClickElement(this);
        }
    }

    private bool TakesInput()
    {
        View view = GetComponentInParent<View>();
        return gameObject.activeInHierarchy && (view == null || view.inputEnabled);
    }
}
