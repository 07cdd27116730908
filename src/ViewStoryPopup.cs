/*
 * Shows a modal text popup with a title, a body and a single OK button. ShowPopup and
 * ShowPopupNonGlobalized disable input on a given view, add the popup through the ViewManager,
 * fill its texts and install a close callback. Pressing OK runs that callback, which removes the
 * popup, restores input, plays a click sound and calls the caller's callback about 1.1 seconds
 * later. SetTexts treats its strings as localization keys, while SetTextsNonGlobalized shows them
 * as given.
 */
using System;
using System.Collections;
using UnityEngine;
using tk2dRuntime.TileMap;

public class ViewStoryPopup : View
{
    private tk2dTextMesh textTitle;

    private tk2dTextMesh textBread;

    private Button buttonOk;

    private Action CloseCallback;

    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        this.textTitle = base.GetElement<tk2dTextMesh>("*/TextTitle");
        this.textBread = base.GetElement<tk2dTextMesh>("*/TextBread");
        this.buttonOk = base.GetElement<Button>("*/ButtonOk");
        // Wired once at validation; what a press does depends on whatever CloseCallback holds at
        // that moment.
        this.buttonOk.Click = this.OnClickedOk;
    }

    public void SetTextsNonGlobalized(string title, string bread, string ok = null)
    {
        this.textTitle.text = title;
        this.textBread.text = bread;
        if (string.IsNullOrEmpty(ok))
        {
            // A null or empty label falls back to "ok", shown as is here.
            ok = "ok";
        }
        // The first text mesh under the button, inactive ones included, is taken as its label.
        tk2dTextMesh buttonText = this.buttonOk.GetComponentsInChildren<tk2dTextMesh>(true)[0];
        if (buttonText != null)
        {
            buttonText.text = ok;
        }
    }

    public void SetTexts(string title, string bread, string ok = null)
    {
        this.textTitle.text = Globalizer.GetLocalizedPhrase(title);
        this.textBread.text = Globalizer.GetLocalizedPhrase(bread);
        if (string.IsNullOrEmpty(ok))
        {
            // The fallback "ok" is then passed through the localizer as a key like any other
            // label.
            ok = "ok";
        }
        tk2dTextMesh buttonText = this.buttonOk.GetComponentsInChildren<tk2dTextMesh>(true)[0];
        if (buttonText != null)
        {
            buttonText.text = Globalizer.GetLocalizedPhrase(ok);
        }
    }

    private void OnClickedOk()
    {
        if (this.CloseCallback != null)
        {
            this.CloseCallback();
        }
    }

    public static T ShowPopup<T>(ViewManager viewManager, View viewToDisableInput, string title, string bread, string ok = null, Action callback = null) where T : ViewStoryPopup
    {
        // Input on the underlying view stays off until the OK press re-enables it in the close
        // callback.
        viewToDisableInput.inputEnabled = false;
        T popup = viewManager.AddToActiveViews<T>();
        popup.SetTexts(title, bread, ok);
        popup.CloseCallback = delegate
        {
            viewManager.RemoveFromActiveViews<T>();
            viewToDisableInput.inputEnabled = true;
            AudioInterface.PlaySound("gui_Button");
            // The coroutine runs on viewManager rather than on the popup, so it does not depend on
            // the removed popup's object staying active.
            viewManager.StartCoroutine(ViewStoryPopup.DelayedCall(callback, 1.1f));
        };
        return popup;
    }

    public static T ShowPopupNonGlobalized<T>(ViewManager viewManager, View viewToDisableInput, string title, string bread, string ok = null, Action callback = null) where T : ViewStoryPopup
    {
        viewToDisableInput.inputEnabled = false;
        T popup = viewManager.AddToActiveViews<T>();
        popup.SetTextsNonGlobalized(title, bread, ok);
        popup.CloseCallback = delegate
        {
            viewManager.RemoveFromActiveViews<T>();
            viewToDisableInput.inputEnabled = true;
            AudioInterface.PlaySound("gui_Button");
            viewManager.StartCoroutine(ViewStoryPopup.DelayedCall(callback, 1.1f));
        };
        return popup;
    }

    private static IEnumerator DelayedCall(Action callback, float duration)
    {
        float t = 0f;
        // Adds Time.deltaTime once per frame until the duration is reached; at 60 frames per
        // second, about 0.0167 each, 1.1 seconds takes about 66 frames. A null callback just ends
        // the wait.
        while (t < duration)
        {
            t += Time.deltaTime;
            yield return null;
        }
        if (callback != null)
        {
            callback();
        }
        yield break;
    }
}
