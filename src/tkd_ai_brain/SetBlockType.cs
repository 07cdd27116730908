/*
 * Stores on the blackboard a block type chosen from the brain config and from the move the
 * opponent is currently playing, then returns the base action's result.
 */
using System;

namespace tkd_ai_brain
{
    public class SetBlockType : behavior.Action<GameState>
    {
        BrainConfig config;
        public SetBlockType(BrainConfig config)
        {
            this.config = config;
        }

        public override behavior.Result Update(GameState state)
        {
            BehaviorBlackboard.BlockType = BehaviorBlackboard.DetermineBlockType(config, tkd.ArenaSim.GetPlayingMove(state.arenaState.State, state.opponent.player.Id));
            return base.Update(state);
        }
    }
}
