/*
 * Checks whether the opponent is within striking range for the attack type currently chosen on the
 * blackboard, using a per-attack distance table with a fallback default.
 */
using System.Collections.Generic;

namespace tkd_ai_brain
{
    public class OpponentInVicinityForAttack : BoolNode<GameState>
    {
        private float defaultDistance;
        private Dictionary<AvatarBrain.WantAction, float> attackDistances;

        public OpponentInVicinityForAttack(float defaultDistance, Dictionary<AvatarBrain.WantAction, float> attackDistances)
        {
            this.defaultDistance = defaultDistance;
            this.attackDistances = attackDistances;
        }

        public override bool EvaluateBool(GameState state)
        {
            // Attack types missing from the table fall back to defaultDistance, and the comparison
            // is strict, so a distance exactly equal to the limit counts as out of range.
            if (attackDistances.ContainsKey(BehaviorBlackboard.AttackType))
                return state.avatarDistance < attackDistances[BehaviorBlackboard.AttackType];

            return state.avatarDistance < defaultDistance;
        }
    }
}
