/*
 * Declares an action that overrides nothing, so all of its behavior comes from behavior.Action.
 */
using System;

namespace tkd_ai_brain
{
    public class MoveAwayAction : behavior.Action<GameState>
    {
    }
}
