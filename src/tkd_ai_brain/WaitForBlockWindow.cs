/*
 * Stays Running until the sensed opponent attack is flagged blockable; SensorySystem sets that
 * flag whenever the opponent is attacking and not stunned.
 */
namespace tkd_ai_brain
{
    public class WaitForBlockWindow : behavior.Node<GameState>
    {
        public override void Reset()
        {
        }

        public override void ClearLock(GameState state) { }
        public override behavior.Result Update(GameState state)
        {
            if (state.opponent.attack.canBeBlockedByOpponent)
                return behavior.Result.Success;

            return behavior.Result.Running;
        }
    }
}
