using behavior;
using tkd;

namespace tkd_ai_brain
{
    /// <summary>
    /// What the tree's nodes share: where to walk, which attack and which block to make. Random is
    /// the brain's seeded generator.
    /// </summary>
    public static class BehaviorBlackboard
    {
        public static Move LastOpponentHitMove;
        public static float GotoPoint;
        public static AvatarBrain.WantAction AttackType;
        public static AvatarBrain.WantAction BlockType;
        public static PseudoRandom Random = new PseudoRandom();

        /// <summary>
        /// High or low, then standing or moving, and a moving attack forward or backward.
        /// </summary>
        public static AvatarBrain.WantAction DetermineAttackType(BrainConfig config)
        {
            bool high = Random.Chance(config.AttackType.AttackHighChance);
            if (!Random.Chance(config.AttackType.MovingAttackChance))
                return high ? AvatarBrain.WantAction.AttackHigh : AvatarBrain.WantAction.AttackLow;

            if (Random.Chance(config.AttackType.ForwardAttackChance))
                return high ? AvatarBrain.WantAction.AttackForwardHigh : AvatarBrain.WantAction.AttackForwardLow;

            return high ? AvatarBrain.WantAction.AttackBackwardHigh : AvatarBrain.WantAction.AttackBackwardLow;
        }

        /// <summary>
        /// The block that matches the opponent's attack, else the opposite one, else the neutral
        /// Block; a move that is neither high nor low gets Block.
        /// </summary>
        public static AvatarBrain.WantAction DetermineBlockType(BrainConfig config, Move opponentMove)
        {
            if (opponentMove.button == MoveButton.None)
                return AvatarBrain.WantAction.Block;

            bool high = opponentMove.button == MoveButton.High;
            if (Random.Chance(config.ChanceCorrectBlock))
                return high ? AvatarBrain.WantAction.BlockHigh : AvatarBrain.WantAction.BlockLow;

            if (Random.Chance(config.ChanceIncorrectBlock))
                return high ? AvatarBrain.WantAction.BlockLow : AvatarBrain.WantAction.BlockHigh;

            return AvatarBrain.WantAction.Block;
        }
    }
}
