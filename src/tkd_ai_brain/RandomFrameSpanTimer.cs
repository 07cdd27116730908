/*
 * Behavior node that reports Running for a randomly chosen number of ticks and then Success,
 * rolling a new wait from minimum plus a random share of delta each time it succeeds or is reset.
 */
using behavior;

namespace tkd_ai_brain
{
    public class RandomFrameSpanTimer : behavior.Node<GameState>
    {
        uint ticksToWait;
        FrameCountSpan span;
        PseudoRandom random = new PseudoRandom(42);
        public RandomFrameSpanTimer(FrameCountSpan pSpan)
        {
            span = pSpan;
            Reset();
        }

        public override void Reset()
        {
            ticksToWait = span.minimum.Value + random.Next(span.delta.Value);
        }


        public override void ClearLock(GameState state) { }
        public override behavior.Result Update(GameState state)
        {
            // A wait of 3 gives Running on three calls and Success on the fourth, which also rolls
            // the next wait.
            if (ticksToWait == 0)
            {
                Reset();
                return behavior.Result.Success;
            }
            ticksToWait -= 1;
            return behavior.Result.Running;
        }
    }
}
