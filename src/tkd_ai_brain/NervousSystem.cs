/*
 * Translates the brain's WantAction decisions into controller input and maps between WantAction
 * values and the avatar's moves. Response builds a fresh Input2 from the wanted action, then swaps
 * the forward and backward buttons when the avatar is on the right. GetMoveFromInput picks an
 * attack from the avatar's move list by fixed index, and MoveToInput goes the other way, from a
 * move's name back to a WantAction.
 */
using tkd;
using tkd_ai_brain;

namespace tkd_ai_brain
{
    public static class NervousSystem
    {
        public static Input2 Response(AvatarBrain.WantAction want, GameState state)
        {
            var input = new Input2();

            // Attack wants combine High or Low with an optional direction, and block wants combine
            // Block with an optional High or Low; DoNothing and any unlisted value hit default and
            // leave the new Input2 as constructed.
            switch (want)
            {
                case AvatarBrain.WantAction.AttackLow:
                    input.ButtonLow = true;
                    break;
                case AvatarBrain.WantAction.AttackHigh:
                    input.ButtonHigh = true;
                    break;
                case AvatarBrain.WantAction.AttackForwardHigh:
                    input.ButtonHigh = true;
                    input.ButtonForward = true;
                    break;
                case AvatarBrain.WantAction.AttackForwardLow:
                    input.ButtonLow = true;
                    input.ButtonForward = true;
                    break;
                case AvatarBrain.WantAction.AttackBackwardHigh:
                    input.ButtonHigh = true;
                    input.ButtonBackward = true;
                    break;
                case AvatarBrain.WantAction.AttackBackwardLow:
                    input.ButtonLow = true;
                    input.ButtonBackward = true;
                    break;
                case AvatarBrain.WantAction.Forward:
                    input.ButtonForward = true;
                    break;
                case AvatarBrain.WantAction.Backward:
                    input.ButtonBackward = true;
                    break;
                case AvatarBrain.WantAction.Block:
                    input.ButtonBlock = true;
                    break;
                case AvatarBrain.WantAction.BlockHigh:
                    input.ButtonBlock = true;
                    input.ButtonHigh = true;
                    break;
                case AvatarBrain.WantAction.BlockLow:
                    input.ButtonBlock = true;
                    input.ButtonLow = true;
                    break;
                default:
                    break;
            }

            // player is right
            if (!state.me.isLeft)
            {
                // The else-if keeps this to a single swap, because with two separate checks a
                // forward press turned backward would be turned forward again; for example,
                // AttackForwardHigh on the right side yields ButtonHigh plus ButtonBackward.
                if (input.ButtonForward)
                {
                    input.ButtonForward = false;
                    input.ButtonBackward = true;
                }
                else if (input.ButtonBackward)
                {
                    input.ButtonBackward = false;
                    input.ButtonForward = true;
                }
            }

            return input;
        }

        public static Move GetMoveFromInput(Avatar playerAvatar, AvatarBrain.WantAction want)
        {
            // The indices are positions in playerAvatar.moves, so reordering that list changes
            // which move each attack want returns, and the list needs at least eleven entries for
            // the forward-high case.
            switch (want)
            {
                case AvatarBrain.WantAction.AttackLow:
                    return playerAvatar.moves[1];
                case AvatarBrain.WantAction.AttackHigh:
                    return playerAvatar.moves[4];
                case AvatarBrain.WantAction.AttackForwardHigh:
                    return playerAvatar.moves[10];
                case AvatarBrain.WantAction.AttackForwardLow:
                    return playerAvatar.moves[9];
                case AvatarBrain.WantAction.AttackBackwardHigh:
                    return playerAvatar.moves[5];
                case AvatarBrain.WantAction.AttackBackwardLow:
                    return playerAvatar.moves[2];
            }
            // Movement, block and DoNothing wants have no move here, so callers get null for them.
            return null;
        }

        public static AvatarBrain.WantAction MoveToInput(Move move)
        {
            // Matching uses the exact, case-sensitive move name, and only these seven names are
            // recognised.
            switch (move.name)
            {
                case "Attack_Bwd_High":
                    return AvatarBrain.WantAction.AttackBackwardHigh;

                case "Attack_Bwd_Low":
                    return AvatarBrain.WantAction.AttackBackwardLow;

                case "Attack_Fwd_High":
                    return AvatarBrain.WantAction.AttackForwardHigh;

                case "Attack_Fwd_Low":
                    return AvatarBrain.WantAction.AttackForwardLow;

                case "Attack_High":
                    return AvatarBrain.WantAction.AttackHigh;

                case "Attack_Low":
                    return AvatarBrain.WantAction.AttackLow;

                case "Block":
                    return AvatarBrain.WantAction.Block;
            }

            // Any other name, such as the FreeFocusPoint move set by LowerFakeAttackChance, maps
            // to DoNothing.
            return AvatarBrain.WantAction.DoNothing;
        }
    }
}
