/*
 * Declares an internal action with no overrides, inheriting everything from behavior.Action.
 */
using System;

namespace tkd_ai_brain
{
    class MoveTowardsAction : behavior.Action<GameState> { }
}
