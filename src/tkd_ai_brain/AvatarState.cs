/*
 * A snapshot of one avatar for the brain. player is a value copy of the simulation's Player, and
 * AvatarBrain.Think reads mode to know whether the guard is already up.
 */
using tkd;

namespace tkd_ai_brain
{
    /// <summary>
    /// One avatar as SensorySystem sees it.
    /// </summary>
    public struct AvatarState
    {
        public enum Mode
        {
            IdleClosePosition,
            Stunned,
            Attacking,
            Blocking,
        }

        public Avatar avatar;
        public Attack attack;
        public float normalizedArenaPosition;
        public Real3 position;
        public bool isCornered;
        public State.Arena.Player player;
        public bool isLeft;
        public Mode mode;
        public uint staminaPercentage;
    }
}
