using UnityEngine;

/// <summary>
/// A fight control, down while a touch is on its collider: ViewHud stamps lastTouchFrame with each
/// frame a touch is on it and changes the state on a press or release.
/// </summary>
public class HoverButton : MonoBehaviour
{
    public int lastTouchFrame = -1;

    public bool IsTouchDown { get; private set; }

    public void ChangeTouchState(bool down)
    {
        IsTouchDown = down;
    }
}
