/*
 * Builds the GameState that a brain thinks from. Sense reads the frame, both avatars and the
 * distance between them from the arena state. SenseAvatar turns one player into an AvatarState
 * with position, side, mode and stamina. The player index chooses which avatar is me, and the
 * other index is the opponent.
 */
using tkd;
using tkd_ai_brain;

namespace tkd_ai_nerve
{
    public static class SensorySystem
    {
        static unsafe AvatarState SenseAvatar(World w, int p)
        {
            var perception = new AvatarState();

            perception.avatar = w.Avatars[p];
            perception.attack = new Attack();
            perception.normalizedArenaPosition = ArenaSim.GetNormalizedAvatarPosition(w, p);
            perception.position = w.Player(p)->Position;
            // This uses exact float equality, so only a position of exactly 0 or 1 counts as
            // cornered.
            perception.isCornered = (perception.normalizedArenaPosition == 0 || perception.normalizedArenaPosition == 1);
            perception.player = *w.Player(p);
            perception.isLeft = w.Player(p)->IsRight == false;

            var mode = AvatarState.Mode.IdleClosePosition;

            // The order sets priority: a stunned avatar is never reported as attacking, and
            // blocking is checked only when neither applies; otherwise the mode stays
            // IdleClosePosition.
            if (ArenaSim.IsStunned(w, p))
            {
                mode = AvatarState.Mode.Stunned;
            }
            else if (ArenaSim.IsAttacking(w, p))
            {
                perception.attack.canBeBlockedByOpponent = true;
                perception.attack.canBeBlockedByOpponentInTheFuture = ArenaSim.CanActiveAttackBeBlockedInTheFuture(w, p);
                mode = AvatarState.Mode.Attacking;
            }
            else if (ArenaSim.IsBlocking(w, p))
            {
                mode = AvatarState.Mode.Blocking;
            }
            perception.mode = mode;

            // The integer percentage is guarded against a zero maximum; for example, stamina 37 of
            // 80 gives 46.
            if (w.Player(p)->StaminaMax > 0)
                perception.staminaPercentage = (uint)(w.Player(p)->Stamina * 100 / w.Player(p)->StaminaMax);
            else
                perception.staminaPercentage = 0;

            perception.attack.canCounterAttack = false;

            return perception;
        }

        public static unsafe GameState Sense(ArenaConfig arenaConfig, EphemeralState arenaState, int iAmPlayerIndex)
        {
            var state = new GameState();
            state.arenaState = arenaState;
            state.arenaConfig = arenaConfig;
            state.frame = arenaState.State.Arena()->Frame;
            state.me = SenseAvatar(arenaState.State, iAmPlayerIndex);
            // Using 1 - index assumes exactly two players, 0 and 1.
            state.opponent = SenseAvatar(arenaState.State, 1 - iAmPlayerIndex);

            // Distance is symmetric, so it does not depend on which index is me.
            var distance = tkd.Real3.Distance(arenaState.State.Player(0)->Position, arenaState.State.Player(1)->Position);

            state.avatarDistance = distance.ToFloat();
            return state;
        }
    }
}
