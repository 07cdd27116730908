// Stands in for 2D Toolkit's UI classes tk2dUIManager (the touch dispatcher; the one awake, if
// any) and tk2dUIScrollableArea (a scrolling list; it holds its content's length).
using UnityEngine;

public class tk2dUIManager : MonoBehaviour
{
    private static tk2dUIManager instance;

    public static tk2dUIManager Instance__NoCreate
    {
        get { return instance; }
    }

    public bool UseMultiTouch { get; set; }

    private void Awake()
    {
        instance = this;
    }
}

public class tk2dUIScrollableArea : MonoBehaviour
{
    public float ContentLength { get; set; }
}
