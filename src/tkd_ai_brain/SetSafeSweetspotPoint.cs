/*
 * Sets the blackboard GotoPoint to a spot safeDistance world units from the opponent on this
 * avatar's side, converted to a normalized arena position.
 */
using System;
using tkd;

namespace tkd_ai_brain
{
    public class SetSafeSweetspotPoint : behavior.Action<GameState>
    {
        float safeDistance = 2.0f;

        public SetSafeSweetspotPoint(float safeDistance)
        {
            this.safeDistance = safeDistance;
        }

        public override behavior.Result Update(GameState state)
        {
            // isRightOf is true for the right-hand avatar: with the opponent at x 3 and
            // safeDistance 2, a right avatar targets 5 and a left one targets 1, before
            // normalization.
            var sweetSpot = CalculateSafespot((float)state.opponent.position.x, state.me.isLeft == false);
            BehaviorBlackboard.GotoPoint = ArenaSim.GetNormalizedPosition((RealNumber)sweetSpot);
            return behavior.Result.Success;
        }

        float CalculateSafespot(float positionFrom, bool isRightOf)
        {
            if (isRightOf)
                return positionFrom + safeDistance;

            return positionFrom - safeDistance;
        }
    }
}
