/*
 * Decorator that delays its child. On the first Update after a Reset it records the frame and
 * rolls a duration from the reaction time span. It then returns Running until that many frames
 * have passed, and after that it forwards every Update straight to the child.
 */
using behavior;

namespace tkd_ai_brain
{
    public class Timer : Decorator<GameState>
    {
        private readonly BrainConfig.TimeSpan reactionTime;
        int duration;
        int triggerFrame;
        bool triggered;

        public Timer(Node<GameState> pParent, Node<GameState> pChild, uint pReactionTime) : this(pParent, pChild, new BrainConfig.TimeSpan { Minimum = new Time { Value = pReactionTime }, Maximum = new Time { Value = pReactionTime } }) { }
        public Timer(Node<GameState> pParent, Node<GameState> pChild, uint pMinReactionTime, uint pMaxReactionTime) : this(pParent, pChild, new BrainConfig.TimeSpan { Minimum = new Time { Value = pMinReactionTime }, Maximum = new Time { Value = pMaxReactionTime } }) { }
        public Timer(Node<GameState> pParent, Node<GameState> pChild, BrainConfig.TimeSpan time) : base(pParent, pChild)
        {
            reactionTime = time;
        }

        public override void Reset()
        {
            // Reset is what re-arms the delay; without it, once a wait has passed, every Update
            // goes straight to the child.
            triggered = false;
            triggerFrame = 0;
        }

        public override void ClearLock(GameState state) { }
        public override behavior.Result Update(GameState state)
        {
            if (!triggered)
            {
                triggered = true;
                triggerFrame = state.frame;
                duration = reactionTime.GetRandomTimeSpan();
            }
            // For example, if triggered at frame 100 with duration 5, frames 100 to 104 return
            // Running and the child first runs at frame 105.
            if (state.frame < triggerFrame + duration)
                return behavior.Result.Running;

            return child.Update(state);
        }
    }
}
