/*
 * Always succeeds after replacing the blackboard's last recorded opponent hit move with a new Move
 * named FreeFocusPoint.
 */
using System;

namespace tkd_ai_brain
{
    public class LowerFakeAttackChance : behavior.Action<GameState>
    {
        public override behavior.Result Update(GameState state)
        {
            BehaviorBlackboard.LastOpponentHitMove = new tkd.Move { name = "FreeFocusPoint" };

            return behavior.Result.Success;
        }

    }
}
