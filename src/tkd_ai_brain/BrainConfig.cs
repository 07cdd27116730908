using behavior;

namespace tkd_ai_brain
{
    /// <summary>
    /// One difficulty preset. Chances are percents; times count frames.
    /// </summary>
    public class BrainConfig
    {
        public struct TimeSpan
        {
            public Time Minimum;
            public Time Maximum;

            /// <summary>
            /// Minimum to Maximum, both included.
            /// </summary>
            public int GetRandomTimeSpan()
            {
                // For example, Easy's PreDefenseReactionTime of 2 to 8 passes 7 to Next and then
                // adds 2.
                return (int)(Minimum.Value + BehaviorBlackboard.Random.Next(Maximum.Value - Minimum.Value + 1));
            }
        }

        public struct AttackChance
        {
            public Chance AttackHighChance;
            public Chance MovingAttackChance;
            public Chance ForwardAttackChance;
        }

        /// <summary>
        /// Each Chance is a percent from 0 to 100. Scale caps the fake-attack chance at 100 after
        /// applying its modifier.
        /// </summary>
        public Chance ChanceEvade;
        public Chance ChanceBlock;
        public Chance ChanceFocusReact;
        public Chance ChanceCorrectBlock;
        public Chance ChanceIncorrectBlock;
        public bool CanTechAttack;
        public Chance ChanceAttack;
        public Chance ChanceFollowThroughAttack;
        public Chance ChanceTechAttack;
        public Chance ChanceFocusCounter;
        public Chance StaminaThreshold;
        /// <summary>
        /// Typed as Chance, but read as a lead in stamina percentage points.
        /// </summary>
        public Chance MaximumStaminaAdvantage;
        public Chance ChanceFakeAttack;
        public Chance ChanceRandomMovement;
        public TimeSpan PreDefenseReactionTime;
        public TimeSpan PostBlockReactionTime;
        public AttackChance AttackType;
        public TimeSpan PostAttackReactionTime;
        public TimeSpan RandomWaitTime;
        public Time PreActiveBlocking;
        public Time PostActiveBlocking;
        /// <summary>
        /// These multiply ChanceFakeAttack, one inside attack range and one outside it.
        /// </summary>
        public float FakeAttackIncreaseModifier;
        public float FakeAttackDecreaseModifier;
    }
}
