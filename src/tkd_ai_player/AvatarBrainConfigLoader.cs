/*
 * Supplies BrainConfig values for the AI. Load deserializes one from a text resource, while
 * GetBrainConfig picks one of five hard-coded presets by name. Each preset method builds a new
 * BrainConfig on every call, so a caller can change the returned object without affecting later
 * calls. From Easy through Extreme, the presets raise or keep the block, focus reaction, attack
 * and focus counter chances and shorten the reaction windows. Over the same range they lower the
 * evade, follow-through, fake attack and random movement chances.
 */
namespace tkd_ai_player
{
    using System;
    using tkd_ai_brain;
    using behavior;

    public static class AvatarBrainConfigLoader
    {
        /// <summary>
        /// Reads the named text resource and deserializes the config in it through
        /// BrainConfigSerializer.
        /// </summary>
        public static BrainConfig Load(ITextResourceRepository repository, string name)
        {
            // Nothing is cached, so each call reads and parses the resource again.
            return BrainConfigSerializer.Deserialize(repository.LoadText(name));
        }

        /// <summary>
        /// GetBrainConfig never reads a resource; each case calls exactly one preset builder.
        /// </summary>
        public static BrainConfig GetBrainConfig(string name)
        {
            // Names must match exactly, including case; any other name, null included, falls back
            // to the Passive preset.
            switch (name)
            {
                case "Passive": return GetPassiveBrainConfig();
                case "Easy": return GetEasyBrainConfig();
                case "Medium": return GetMediumBrainConfig();
                case "Hard": return GetHardBrainConfig();
                case "Extreme": return GetExtremeBrainConfig();
                default: return GetPassiveBrainConfig();
            }
        }

        /// <summary>
        /// Passive preset: every chance is zero except follow-through at 100 and random movement at
        /// 5, all reaction windows are zero, and its random wait of 60 to 90 is far longer than in
        /// any other preset.
        /// </summary>
        public static BrainConfig GetPassiveBrainConfig()
        {
            // CanTechAttack is false and ChanceTechAttack is 0 in every preset, and
            // FakeAttackDecreaseModifier is 0.75 in all five, while the increase modifier is 1.25
            // here and in Easy and Medium but 1 in Hard and Extreme.
            var brainConfig = new BrainConfig()
            {
                ChanceEvade = new Chance { Value = 0 },
                ChanceBlock = new Chance { Value = 0 },
                ChanceFocusReact = new Chance { Value = 0 },
                ChanceCorrectBlock = new Chance { Value = 0 },
                ChanceIncorrectBlock = new Chance { Value = 0 },
                CanTechAttack = false,
                ChanceAttack = new Chance { Value = 0 },
                ChanceFollowThroughAttack = new Chance { Value = 100 },
                ChanceTechAttack = new Chance { Value = 0 },
                ChanceFocusCounter = new Chance { Value = 0 },
                StaminaThreshold = new Chance { Value = 0 },
                MaximumStaminaAdvantage = new Chance { Value = 0 },
                ChanceFakeAttack = new Chance { Value = 0 },
                ChanceRandomMovement = new Chance { Value = 5 },
                PreDefenseReactionTime = new BrainConfig.TimeSpan { Minimum = new Time { Value = 0 }, Maximum = new Time { Value = 0 } },
                PostBlockReactionTime = new BrainConfig.TimeSpan { Minimum = new Time { Value = 0 }, Maximum = new Time { Value = 0 } },
                AttackType = new BrainConfig.AttackChance { AttackHighChance = new Chance { Value = 0 }, MovingAttackChance = new Chance { Value = 0 }, ForwardAttackChance = new Chance { Value = 0 } },
                PostAttackReactionTime = new BrainConfig.TimeSpan { Minimum = new Time { Value = 0 }, Maximum = new Time { Value = 0 } },
                RandomWaitTime = new BrainConfig.TimeSpan { Minimum = new Time { Value = 60 }, Maximum = new Time { Value = 90 } },
                PreActiveBlocking = new Time{ Value = 0 },
                PostActiveBlocking = new Time{ Value = 0 },
                FakeAttackIncreaseModifier = 1.25f,
                FakeAttackDecreaseModifier = 0.75f
            };

            return brainConfig;
        }

        /// <summary>
        /// Easy preset: it has the highest evade (40), fake attack (40) and random movement (30)
        /// chances of all presets, with the widest reaction windows, such as 2 to 8 before
        /// defending.
        /// </summary>
        public static BrainConfig GetEasyBrainConfig()
        {
            // Correct and incorrect block chances are both 10, the lowest outside Passive, and the
            // moving and forward attack chances of 20 are below the 40 or more used elsewhere;
            // StaminaThreshold 10 and MaximumStaminaAdvantage 50 are shared by all four
            // non-passive presets.
            var brainConfig = new BrainConfig()
            {
                ChanceEvade = new Chance { Value = 40 },
                ChanceBlock = new Chance { Value = 65 },
                ChanceFocusReact = new Chance { Value = 50 },
                ChanceCorrectBlock = new Chance { Value = 10 },
                ChanceIncorrectBlock = new Chance { Value = 10 },
                CanTechAttack = false,
                ChanceAttack = new Chance { Value = 75 },
                ChanceFollowThroughAttack = new Chance { Value = 50 },
                ChanceTechAttack = new Chance { Value = 0 },
                ChanceFocusCounter = new Chance { Value = 40 },
                StaminaThreshold = new Chance { Value = 10 },
                MaximumStaminaAdvantage = new Chance { Value = 50 },
                ChanceFakeAttack = new Chance { Value = 40 },
                ChanceRandomMovement = new Chance { Value = 30 },
                PreDefenseReactionTime = new BrainConfig.TimeSpan { Minimum = new Time { Value = 2 }, Maximum = new Time { Value = 8 } },
                PostBlockReactionTime = new BrainConfig.TimeSpan { Minimum = new Time { Value = 2 }, Maximum = new Time { Value = 5 } },
                AttackType = new BrainConfig.AttackChance { AttackHighChance = new Chance { Value = 50 }, MovingAttackChance = new Chance { Value = 20 }, ForwardAttackChance = new Chance { Value = 20 } },
                PostAttackReactionTime = new BrainConfig.TimeSpan { Minimum = new Time { Value = 2 }, Maximum = new Time { Value = 4 } },
                RandomWaitTime = new BrainConfig.TimeSpan { Minimum = new Time { Value = 3 }, Maximum = new Time { Value = 12 } },
                PreActiveBlocking = new Time { Value = 18 },
                PostActiveBlocking = new Time { Value = 10 },
                FakeAttackIncreaseModifier = 1.25f,
                FakeAttackDecreaseModifier = 0.75f
            };

            return brainConfig;
        }

        /// <summary>
        /// Medium preset: block and attack chances are both 75, with a pre-defense reaction of 2 to
        /// 6 and a post-attack reaction of 1 to 3.
        /// </summary>
        public static BrainConfig GetMediumBrainConfig()
        {
            // It shares its attack-type mix of 50 high, 40 moving and 60 forward with Hard.
            var brainConfig = new BrainConfig()
            {
                ChanceEvade = new Chance { Value = 25 },
                ChanceBlock = new Chance { Value = 75 },
                ChanceFocusReact = new Chance { Value = 60 },
                ChanceCorrectBlock = new Chance { Value = 40 },
                ChanceIncorrectBlock = new Chance { Value = 30 },
                CanTechAttack = false,
                ChanceAttack = new Chance { Value = 75 },
                ChanceFollowThroughAttack = new Chance { Value = 40 },
                ChanceTechAttack = new Chance { Value = 0 },
                ChanceFocusCounter = new Chance { Value = 50 },
                StaminaThreshold = new Chance { Value = 10 },
                MaximumStaminaAdvantage = new Chance { Value = 50 },
                ChanceFakeAttack = new Chance { Value = 30 },
                ChanceRandomMovement = new Chance { Value = 20 },
                PreDefenseReactionTime = new BrainConfig.TimeSpan { Minimum = new Time { Value = 2 }, Maximum = new Time { Value = 6 } },
                PostBlockReactionTime = new BrainConfig.TimeSpan { Minimum = new Time { Value = 1 }, Maximum = new Time { Value = 5 } },
                AttackType = new BrainConfig.AttackChance { AttackHighChance = new Chance { Value = 50 }, MovingAttackChance = new Chance { Value = 40 }, ForwardAttackChance = new Chance { Value = 60 } },
                PostAttackReactionTime = new BrainConfig.TimeSpan { Minimum = new Time { Value = 1 }, Maximum = new Time { Value = 3 } },
                RandomWaitTime = new BrainConfig.TimeSpan { Minimum = new Time { Value = 2 }, Maximum = new Time { Value = 10 } },
                PreActiveBlocking = new Time { Value = 15 },
                PostActiveBlocking = new Time { Value = 8 },
                FakeAttackIncreaseModifier = 1.25f,
                FakeAttackDecreaseModifier = 0.75f
            };

            return brainConfig;
        }

        /// <summary>
        /// Hard preset: it has the highest correct block chance of any preset (60), above Extreme's
        /// 45, with incorrect block close behind at 55.
        /// </summary>
        public static BrainConfig GetHardBrainConfig()
        {
            // Post-block reaction can be 0 here, and pre- and post-active blocking are 12 and 5,
            // against 18 and 10 in Easy.
            var brainConfig = new BrainConfig()
            {
                ChanceEvade = new Chance { Value = 10 },
                ChanceBlock = new Chance { Value = 85 },
                ChanceFocusReact = new Chance { Value = 70 },
                ChanceCorrectBlock = new Chance { Value = 60 },
                ChanceIncorrectBlock = new Chance { Value = 55 },
                CanTechAttack = false,
                ChanceAttack = new Chance { Value = 85 },
                ChanceFollowThroughAttack = new Chance { Value = 30 },
                ChanceTechAttack = new Chance { Value = 0 },
                ChanceFocusCounter = new Chance { Value = 60 },
                StaminaThreshold = new Chance { Value = 10 },
                MaximumStaminaAdvantage = new Chance { Value = 50 },
                ChanceFakeAttack = new Chance { Value = 15 },
                ChanceRandomMovement = new Chance { Value = 10 },
                PreDefenseReactionTime = new BrainConfig.TimeSpan { Minimum = new Time { Value = 2 }, Maximum = new Time { Value = 5 } },
                PostBlockReactionTime = new BrainConfig.TimeSpan { Minimum = new Time { Value = 0 }, Maximum = new Time { Value = 3 } },
                AttackType = new BrainConfig.AttackChance { AttackHighChance = new Chance { Value = 50 }, MovingAttackChance = new Chance { Value = 40 }, ForwardAttackChance = new Chance { Value = 60 } },
                PostAttackReactionTime = new BrainConfig.TimeSpan { Minimum = new Time { Value = 1 }, Maximum = new Time { Value = 2 } },
                RandomWaitTime = new BrainConfig.TimeSpan { Minimum = new Time { Value = 1 }, Maximum = new Time { Value = 5 } },
                PreActiveBlocking = new Time { Value = 12 },
                PostActiveBlocking = new Time { Value = 5 },
                FakeAttackIncreaseModifier = 1f,
                FakeAttackDecreaseModifier = 0.75f
            };

            return brainConfig;
        }

        /// <summary>
        /// Extreme preset: no evasion, block and attack chances of 95, focus reaction of 90, and
        /// post-attack reaction fixed at 0.
        /// </summary>
        public static BrainConfig GetExtremeBrainConfig()
        {
            // Its attack-type mix is an even 50 for high, moving and forward, random movement
            // falls to 1, and the random wait is only 0 to 3.
            var brainConfig = new BrainConfig()
            {
                ChanceEvade = new Chance { Value = 0 },
                ChanceBlock = new Chance { Value = 95 },
                ChanceFocusReact = new Chance { Value = 90 },
                ChanceCorrectBlock = new Chance { Value = 45 },
                ChanceIncorrectBlock = new Chance { Value = 45 },
                CanTechAttack = false,
                ChanceAttack = new Chance { Value = 95 },
                ChanceFollowThroughAttack = new Chance { Value = 20 },
                ChanceTechAttack = new Chance { Value = 0 },
                ChanceFocusCounter = new Chance { Value = 70 },
                StaminaThreshold = new Chance { Value = 10 },
                MaximumStaminaAdvantage = new Chance { Value = 50 },
                ChanceFakeAttack = new Chance { Value = 5 },
                ChanceRandomMovement = new Chance { Value = 1 },
                PreDefenseReactionTime = new BrainConfig.TimeSpan { Minimum = new Time { Value = 1 }, Maximum = new Time { Value = 3 } },
                PostBlockReactionTime = new BrainConfig.TimeSpan { Minimum = new Time { Value = 0 }, Maximum = new Time { Value = 2 } },
                AttackType = new BrainConfig.AttackChance { AttackHighChance = new Chance { Value = 50 }, MovingAttackChance = new Chance { Value = 50 }, ForwardAttackChance = new Chance { Value = 50 } },
                PostAttackReactionTime = new BrainConfig.TimeSpan { Minimum = new Time { Value = 0 }, Maximum = new Time { Value = 0 } },
                RandomWaitTime = new BrainConfig.TimeSpan { Minimum = new Time { Value = 0 }, Maximum = new Time { Value = 3 } },
                PreActiveBlocking = new Time { Value = 10 },
                PostActiveBlocking = new Time { Value = 5 },
                FakeAttackIncreaseModifier = 1f,
                FakeAttackDecreaseModifier = 0.75f
            };

            return brainConfig;
        }
    }
}
