/*
 * True when the avatars are closer than the constructor's distance; the 2.0 initializer is always
 * overwritten.
 */
namespace tkd_ai_brain
{
    public class OpponentInVicinity : BoolNode<GameState>
    {
        float distance = 2.0f;
        public OpponentInVicinity(float pDistance)
        {
            distance = pDistance;
        }

        public override bool EvaluateBool(GameState state)
        {
            return state.avatarDistance < distance;
        }
    }
}
