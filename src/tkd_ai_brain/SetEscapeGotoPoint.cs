/*
 * Sets the blackboard GotoPoint 0.4 of the normalized range beyond the opponent, on this avatar's
 * own side.
 */
using System;

namespace tkd_ai_brain
{
    public class SetEscapeGotoPoint : behavior.Action<GameState>
    {
        const float moveDistance = 0.4f;
        public override behavior.Result Update(GameState state)
        {
            // There is no clamping: a left avatar with the opponent at 0.2 gets -0.2, which
            // MoveToPointIsInCorner reports as a corner.
            if (state.me.isLeft)
                BehaviorBlackboard.GotoPoint = state.opponent.normalizedArenaPosition - moveDistance;
            else
                BehaviorBlackboard.GotoPoint = state.opponent.normalizedArenaPosition + moveDistance;
            return behavior.Result.Success;
        }
    }
}
