/*
 * Picks an attack type from the brain config, stores it on the blackboard for later nodes such as
 * OpponentInVicinityForAttack, and returns the base action's result.
 */
using System;

namespace tkd_ai_brain
{
    public class SetAttackType : behavior.Action<GameState>
    {
        BrainConfig config;
        public SetAttackType(BrainConfig pConfig)
        {
            config = pConfig;
        }
        public override behavior.Result Update(GameState state)
        {
            BehaviorBlackboard.AttackType = BehaviorBlackboard.DetermineAttackType(config);
            return base.Update(state);
        }
    }
}
