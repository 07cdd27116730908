/*
 * Reusable OK/Cancel dialog. Show stores the view manager and callback, fills the four texts and
 * adds the dialog to the active views, and ShowLocalized looks each string up first. Either button
 * reports its result once, then removes the dialog and forgets the manager, so Show has to run
 * again before the next press.
 */
using UnityEngine;
using System;
using Hello.Validation;

public class ViewDialog : View
{
    public enum DialogResult
    {
        Ok,
        Cancel
    }

    Button buttonOk;
    Button buttonCancel;
    tk2dTextMesh textTitle;
    tk2dTextMesh textBody;
    tk2dTextMesh textOk;
    tk2dTextMesh textCancel;

    Action<DialogResult> ResultCallback;
    ViewManager vm;

    protected override void OnValidateGUIElement(ValidationResultHandler pResultHandler)
    {
        buttonOk = GetElement<Button>("*/ButtonOk");
        buttonCancel = GetElement<Button>("*/ButtonCancel");
        textOk = GetElement<tk2dTextMesh>("*/TextOk");
        textBody = GetElement<tk2dTextMesh>("*/TextBody");
        textTitle = GetElement<tk2dTextMesh>("*/TextTitle");
        textCancel = GetElement<tk2dTextMesh>("*/TextCancel");

        buttonOk.Click = OnClickedOk;
        buttonCancel.Click = OnClickedCancel;
    }

    /// <summary>
    /// The dialog is removed even when no callback was given.
    /// </summary>
    void OnClickedOk()
    {
        if (ResultCallback != null)
        {
            ResultCallback(DialogResult.Ok);
            ResultCallback = null;
        }
        vm.RemoveFromActiveViews<ViewDialog>();
        vm = null;
    }

    void OnClickedCancel()
    {
        if (ResultCallback != null)
        {
            ResultCallback(DialogResult.Cancel);
            ResultCallback = null;
        }
        vm.RemoveFromActiveViews<ViewDialog>();
        vm = null;
    }

    public void ShowLocalized(ViewManager vm, string title, string body, string ok, string cancel, Action<DialogResult> Callback)
    {
        Show(vm,
            Globalizer.GetLocalizedPhrase(title),
            Globalizer.GetLocalizedPhrase(body),
            Globalizer.GetLocalizedPhrase(ok),
            Globalizer.GetLocalizedPhrase(cancel),
            Callback
        );
    }

    /// <summary>
    /// Texts are set before the view is added so it never appears with old content.
    /// </summary>
    public void Show(ViewManager vm, string title, string body, string ok, string cancel, Action<DialogResult> Callback)
    {
        this.vm = vm;
        textTitle.text = title;
        textBody.text = body;
        textOk.text = ok;
        textCancel.text = cancel;
        this.ResultCallback = Callback;

        vm.AddToActiveViews<ViewDialog>();
    }

}
