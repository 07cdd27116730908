/*
 * Steers the avatar toward BehaviorBlackboard.GotoPoint, a normalized arena position, by exposing
 * a WantAction each tick and returning Running until it arrives or closes in on the opponent.
 */
using System;

namespace tkd_ai_brain
{
    public class MoveToAction : behavior.Action<GameState>
    {
        public AvatarBrain.WantAction WantAction { get; private set; }

        public override behavior.Result Update(GameState state)
        {
            if (CloseToValue(state.me.normalizedArenaPosition, BehaviorBlackboard.GotoPoint))
            {
                WantAction = AvatarBrain.WantAction.DoNothing;
                return behavior.Result.Success;
            }
            else if (state.avatarDistance <= 1.1f && WantAction == AvatarBrain.WantAction.Forward)
            {
                // This reads the WantAction chosen on the previous tick, because it is reassigned
                // only below, so the stop fires when walking Forward has brought the avatars
                // within 1.1 of each other.
                WantAction = AvatarBrain.WantAction.DoNothing;
                return behavior.Result.Success;
            }

            WantAction = EvaluateWantAction(state);
            base.Update(state);

            return behavior.Result.Running;
        }

        private AvatarBrain.WantAction EvaluateWantAction(GameState state)
        {
            // Direction depends on side: at 0.6 with a target of 0.3, a left avatar gets Backward
            // while a right avatar gets Forward.
            if (state.me.isLeft)
                return state.me.normalizedArenaPosition > BehaviorBlackboard.GotoPoint ? AvatarBrain.WantAction.Backward : AvatarBrain.WantAction.Forward;

            return state.me.normalizedArenaPosition < BehaviorBlackboard.GotoPoint ? AvatarBrain.WantAction.Backward : AvatarBrain.WantAction.Forward;
        }

        private bool CloseToValue(float a, float b)
        {
            // Arrival tolerance is 0.01 of the normalized range, so 0.305 against a target of 0.3
            // counts as arrived.
            return Math.Abs(a - b) < 0.01f;
        }
    }
}
