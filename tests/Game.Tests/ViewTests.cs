/*
 * Drives views through touches, button presses and frames, with a ViewManager made fresh for each
 * test because xUnit creates a new instance per test. Touch sets the touches for one frame and
 * steps the engine loop once. The tests check which buttons a view hides, which HoverButton holds
 * down, and how a dialog and an error popup report their answers and hold input from the view
 * below.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ViewTests : EngineTest
{
    private static readonly System.Type Text = typeof(tk2dTextMesh);
    private readonly ViewManager viewManager;

    public ViewTests()
    {
        viewManager = new GameObject("ViewManager").AddComponent<ViewManager>();
    }

    /// <summary>
    /// Replaces all touches with a single one at the given point and phase, then runs one frame so
    /// views read it.
    /// </summary>
    private static void Touch(float x, float y, TouchPhase phase)
    {
        Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
        EngineLoop.Step();
    }

    [Fact]
    public void HomeHidesTheButtonsWithNoActionAndATouchClicksTheOthers()
    {
        ViewTree.Build<ViewHome>(("ButtonSolo", typeof(Button)), ("ButtonSolo/TextMesh", Text), ("ButtonMulti", typeof(Button)),
            ("ButtonWWW", typeof(Button)), ("ButtonSelectCharacter", typeof(Button)), ("ButtonOptions", typeof(Button)));
        ViewHome home = viewManager.AddToActiveViews<ViewHome>();
        home.gameObject.AddComponent<Camera>();
        Button solo = home.GetElement<Button>("*/ButtonSolo");
        // With a camera on the view and a collider on Solo at (100, 50), a touch at that point
        // lands on Solo.
        solo.transform.localPosition = new Vector3(100, 50);
        solo.gameObject.AddComponent<BoxCollider2D>();
        int soloClicks = 0;
        int settingsClicks = 0;
        // Only Solo and the last action are given; ButtonMulti, given null, is hidden while
        // ButtonOptions stays shown.
        home.SetNavigationButtons(() => soloClicks++, null, null, null, () => settingsClicks++);

        Assert.Equal("Solo", home.GetElement<tk2dTextMesh>("*/TextMesh").text);
        Assert.False(home.GetElement<Button>("*/ButtonMulti").gameObject.activeSelf);
        Assert.True(home.GetElement<Button>("*/ButtonOptions").gameObject.activeSelf);
        // Began then Ended on Solo counts one click for it and none for settings.
        Touch(100, 50, TouchPhase.Began);
        Touch(100, 50, TouchPhase.Ended);
        Assert.Equal((1, 0), (soloClicks, settingsClicks));
    }

    [Fact]
    public void HudHoldsAControlDownWhileATouchIsOnIt()
    {
        ViewTree.Build<ViewHud>(("TextCountDown", Text), ("ConnectionUnstable", null), ("Controls/ButtonBlock", typeof(HoverButton)),
            ("Controls/ButtonRight", typeof(HoverButton)), ("Controls/ButtonLeft", typeof(HoverButton)), ("Controls/ButtonAttackHigh", typeof(HoverButton)),
            ("Controls/ButtonAttackLow", typeof(HoverButton)), ("Controls/ButtonFocus", typeof(HoverButton)));
        ViewHud hud = viewManager.AddToActiveViews<ViewHud>();
        hud.gameObject.AddComponent<Camera>();
        // Block sits at (30, 20) with a 20 by 20 collider, so (35, 25) lies on it and not on
        // Right.
        hud.buttonBlock.transform.localPosition = new Vector3(30, 20);
        hud.buttonBlock.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(20, 20);

        Touch(35, 25, TouchPhase.Began);
        Assert.True(hud.buttonBlock.IsTouchDown);
        Assert.False(hud.buttonRight.IsTouchDown);
        // A stationary touch keeps Block down; an empty touch list releases it on the next frame.
        Touch(35, 25, TouchPhase.Stationary);
        Assert.True(hud.buttonBlock.IsTouchDown);
        Input.touches = new Touch[0];
        EngineLoop.Step();
        Assert.False(hud.buttonBlock.IsTouchDown);

        // With input disabled, a new touch on Block leaves it up.
        hud.inputEnabled = false;
        Touch(35, 25, TouchPhase.Began);
        Assert.False(hud.buttonBlock.IsTouchDown);
    }

    [Fact]
    public void DialogAndPopupAnswerTheirCallbacksAndThePopupHoldsTheInputBelow()
    {
        ViewSelectRegion regions = ViewTree.Build<ViewSelectRegion>(("RegionEurope", typeof(Button)));
        ViewDialog dialog = ViewTree.Build<ViewDialog>(("ButtonOk", typeof(Button)), ("ButtonCancel", typeof(Button)),
            ("TextOk", Text), ("TextCancel", Text), ("TextTitle", Text), ("TextBody", Text));
        ViewErrorPopup popup = ViewTree.Build<ViewErrorPopup>(("TextTitle", Text), ("TextBread", Text), ("ButtonOk", typeof(Button)), ("ButtonOk/Label", Text));
        viewManager.AddToActiveViews<ViewSelectRegion>();
        List<ViewSelectRegion.Region> picked = new List<ViewSelectRegion.Region>();
        // Each region chosen is appended to picked, so the list shows whether the region view took
        // a click.
        regions.OnRegionSelected = picked.Add;

        ViewDialog.DialogResult? answer = null;
        // The cancel key shows as "Quit", and Cancel closes the dialog and passes Cancel to the
        // callback.
        dialog.ShowLocalized(viewManager, "connection.failed", "lobby.nowifi", "ok", "waitingforconnection.quit", result => answer = result);
        Assert.True(dialog.gameObject.activeSelf);
        Assert.Equal("Quit", dialog.GetElement<tk2dTextMesh>("*/TextCancel").text);
        ViewTree.Click(dialog, "ButtonCancel");
        Assert.Equal(ViewDialog.DialogResult.Cancel, answer);
        Assert.False(dialog.gameObject.activeSelf);

        Assert.Null(viewManager.AddToActiveViews<ViewStoryPopup>());
        bool closed = false;
        // ShowPopup returns the built error popup, shown over regions; while it is open a click on
        // Europe reaches no callback.
        Assert.Same(popup, ViewStoryPopup.ShowPopup<ViewErrorPopup>(viewManager, regions, "connection.failed", "lobby.nowifi", null, () => closed = true));
        Assert.True(popup.gameObject.activeSelf);
        Assert.Equal(("Connection failed", "OK"), (popup.GetElement<tk2dTextMesh>("*/TextTitle").text, popup.GetElement<tk2dTextMesh>("*/Label").text));
        ViewTree.Click(regions, "RegionEurope");
        Assert.Empty(picked);

        // OK closes the popup and regions take clicks again, but the close callback runs only
        // after later frames, which Frames(70) covers.
        ViewTree.Click(popup, "ButtonOk");
        Assert.False(popup.gameObject.activeSelf);
        ViewTree.Click(regions, "RegionEurope");
        Assert.Equal(new[] { ViewSelectRegion.Region.Europe }, picked);
        Assert.False(closed);
        Frames(70);
        Assert.True(closed);
    }
}
