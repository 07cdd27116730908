/*
 * Reports true only while the opponent is playing a PowerAttack move and that move's current
 * animation frame is in Recovery mode; any other move type gives false.
 */
namespace tkd_ai_brain
{
    public class IsOpponentFocusRecovering : BoolNode<GameState>
    {
        public override bool EvaluateBool(GameState state)
        {
            var moveType = tkd.ArenaSim.GetPlayingMoveType(state.arenaState.State, state.opponent.player.Id);
            if (moveType == tkd.MoveType.PowerAttack)
            {
                return tkd.ArenaSim.GetPlayingFrame(state.arenaState.State, state.opponent.player.Id).mode == tkd.AnimFrameMode.Recovery;
            }
            return false;
        }
    }
}
