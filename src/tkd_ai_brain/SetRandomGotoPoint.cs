/*
 * Sets the blackboard GotoPoint to a random normalized position from 0.000 to 0.999 in steps of
 * 0.001, so it never reaches exactly 1.
 */
using System;

namespace tkd_ai_brain
{
    public class SetRandomGotoPoint : behavior.Action<GameState>
    {
        readonly Random random = new Random();

        public override behavior.Result Update(GameState state)
        {
            BehaviorBlackboard.GotoPoint = random.Next(0, 1000) / 1000.0f;
            return behavior.Result.Success;
        }
    }
}
