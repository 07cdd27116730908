/*
 * True when the opponent's stamina percentage leads this avatar's by more than the configured
 * limit.
 */
namespace tkd_ai_brain
{
    public class OpponentHasStaminaAdvantage : BoolNode<GameState>
    {
        uint maxStaminaAdvantage;
        public OpponentHasStaminaAdvantage(uint pMaxStaminaAdvantage)
        {
            maxStaminaAdvantage = pMaxStaminaAdvantage;
        }

        public override bool EvaluateBool(GameState state)
        {
            uint opponentStamina = state.opponent.staminaPercentage;
            uint myStamina = state.me.staminaPercentage;
            // When the opponent is behind, the uint difference wraps and the cast to int restores
            // the sign: 30 - 50 becomes -20, and -20 > 50 is false.
            return (int)(opponentStamina - myStamina) > maxStaminaAdvantage;
        }
    }
}
