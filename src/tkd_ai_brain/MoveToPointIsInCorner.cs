/*
 * True when the blackboard's GotoPoint lies at or beyond either end of the normalized 0 to 1
 * range.
 */
namespace tkd_ai_brain
{
    public class MoveToPointIsInCorner : BoolNode<GameState>
    {
        public override bool EvaluateBool(GameState state)
        {
            return BehaviorBlackboard.GotoPoint >= 1 || BehaviorBlackboard.GotoPoint <= 0;
        }
    }
}
