/*
 * Runs a belt-award ceremony as an application state. The first view's callback swaps in the
 * second view and starts a countdown, and when the countdown runs out the runner moves to the
 * state that was passed in.
 */
using Hello.ApplicationStateMachine;
using UnityEngine;

/// <summary>
/// A new belt: the player breaks the board on ViewBeltCeremony, ViewBeltCeremonySecondPart shows
/// the belt for SHOW_SECONDS, and then the state given comes.
/// </summary>
public class BeltCeremonyState : ApplicationState
{
    public const float SHOW_SECONDS = 4f;

    private ApplicationRunner runner;
    private int belt;
    private ApplicationState next;
    /// <summary>
    /// Starts at SHOW_SECONDS and only counts down after the board breaks.
    /// </summary>
    private float left = SHOW_SECONDS;
    private bool boardBroken;

    public BeltCeremonyState(ApplicationRunner runner, int belt, ApplicationState next)
    {
        this.runner = runner;
        this.belt = belt;
        this.next = next;
    }

    public override void OnBegin()
    {
        runner.viewManager.AddToActiveViews<ViewBeltCeremony>().SetupLocalized(() =>
        {
            // Set before the views swap so that OnUpdate starts counting from the next frame.
            boardBroken = true;
            runner.viewManager.RemoveFromActiveViews<ViewBeltCeremony>();
            runner.viewManager.AddToActiveViews<ViewBeltCeremonySecondPart>().SetupBeltCeremony(belt);
        }, "belt.ceremony.title", "belt.ceremony.body");
    }

    public override void OnUpdate()
    {
        // The && short-circuits, so no time is taken off before the break. At a frame time of 1/60
        // s, 4 seconds is 240 frames.
        if (boardBroken && (left -= Time.deltaTime) <= 0)
        {
            runner.ChangeState(next);
        }
    }

    public override void OnEnd()
    {
        runner.viewManager.RemoveFromActiveViews<ViewBeltCeremonySecondPart>();
    }
}
