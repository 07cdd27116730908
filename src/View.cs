using CalmefenSequences;
using Hello.Validation;
using UnityEngine;

/// <summary>
/// A screen. It finds its parts when it first wakes (OnValidateComponent, then
/// OnValidateGUIElement) and then waits hidden until the ViewManager shows it. While shown it
/// passes the touches on its own camera to its buttons.
/// </summary>
public class View : ValidatableGUIElement
{
    private bool shown;

    /// <summary>
    /// Off while a popup covers the view: its buttons take no press or click.
    /// </summary>
    public bool inputEnabled { get; set; } = true;

    internal bool isShown
    {
        get { return shown; }
    }

    protected override void Awake()
    {
        base.Awake();
        if (!shown)
        {
            gameObject.SetActive(false);
        }
    }

    protected override void Validate(ValidationResultHandler pResultHandler)
    {
        base.Validate(pResultHandler);
        OnValidateGUIElement(pResultHandler);
    }

    protected virtual void OnValidateGUIElement(ValidationResultHandler pResultHandler)
    {
    }

    protected virtual void OnViewEnabled()
    {
    }

    protected virtual void OnViewDisabled()
    {
    }

    /// <summary>
    /// A touch that begins on one of this view's buttons presses it, and one that ends there
    /// releases it. A view without a Camera gets no touches.
    /// </summary>
    protected virtual void Update()
    {
        Camera viewCamera = GetComponent<Camera>();
        if (viewCamera == null)
        {
            return;
        }
        foreach (Touch touch in Input.touches)
        {
            Collider2D hit = Physics2D.OverlapPoint(viewCamera.ScreenToWorldPoint(touch.position), viewCamera.cullingMask);
            Button button = hit == null ? null : hit.GetComponent<Button>();
            if (button == null || button.GetComponentInParent<View>() != this)
            {
                continue;
            }
            if (touch.phase == TouchPhase.Began)
            {
                button.Press();
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                button.Release();
            }
        }
    }

    /// <summary>
    /// The sequence player named so anywhere below; a required one that is missing is logged.
    /// </summary>
    protected CalmefenSequencePlayer ValidateCalmefenSequencePlayer(string name, bool required = true)
    {
        CalmefenSequencePlayer player = GetElement<CalmefenSequencePlayer>("*/" + name);
        if (player == null && required)
        {
            Debug.LogWarning(this.name + ": no sequence player " + name);
        }
        return player;
    }

    internal void Show()
    {
        shown = true;
        gameObject.SetActive(true);
        OnViewEnabled();
    }

    internal void Hide()
    {
        shown = false;
        OnViewDisabled();
        gameObject.SetActive(false);
    }
}
