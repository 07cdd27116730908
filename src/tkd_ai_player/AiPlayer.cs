/*
 * Drives one AI-controlled player. Each Update clones the world, senses a GameState for this
 * player index, asks the brain for a WantAction and converts it to an Input2. Reset forwards to
 * the brain.
 */
using System.Collections.Generic;
using tkd;
using tkd_ai_brain;
using tkd_ai_nerve;

namespace tkd_ai_player
{
    public class AiPlayer
    {
        int playerIndex;
        ArenaConfig _arenaConfig;
        /// <summary>
        /// The constructor replaces this initializer with the config it is given.
        /// </summary>
        BrainConfig brainConfig = new BrainConfig();
        AvatarBrain _brain;
        Queue<GameState> delayedStimuli = new Queue<GameState>();

        public AiPlayer(ArenaConfig config, BrainConfig pBrainConfig, int iAmPlayerIndex, uint seed)
        {
            brainConfig = pBrainConfig;
            _arenaConfig = config;
            _brain = new AvatarBrain(brainConfig, seed);
            playerIndex = iAmPlayerIndex;
        }

        public void Reset()
        {
            _brain.Reset();
        }

        public Input2 Update(World arenaState)
        {
            Input2 input;
            // Sensing, thinking and responding all happen inside the using block, so the clone is
            // disposed only after the input is built.
            using (var arenaClone = arenaState.CloneAsEphemeral())
            {
                var state = SensorySystem.Sense(_arenaConfig, arenaClone, playerIndex);
                var decision = _brain.Think(state);
                input = NervousSystem.Response(decision, state);
            }
           
            return input;
        }
    }
}
