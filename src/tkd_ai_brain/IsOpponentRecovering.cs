/*
 * True whenever the opponent's current animation frame is in Recovery mode, whatever move is
 * playing.
 */
namespace tkd_ai_brain
{
    public class IsOpponentRecovering : BoolNode<GameState>
    {
        public override bool EvaluateBool(GameState state)
        {
            return tkd.ArenaSim.GetPlayingFrame(state.arenaState.State, state.opponent.player.Id).mode == tkd.AnimFrameMode.Recovery;
        }
    }
}
