/*
 * True when the sensed opponent mode is Stunned, which SensorySystem checks before attacking or
 * blocking.
 */
namespace tkd_ai_brain
{
    public class OpponentIsStunned : BoolNode<GameState>
    {
        public override bool EvaluateBool(GameState state)
        {
            return state.opponent.mode == AvatarState.Mode.Stunned;
        }
    }
}
