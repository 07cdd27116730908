/*
 * A leaf that succeeds at random: each Update draws 0..99 from its own System.Random and succeeds
 * when the draw is below the chance's Value, so Value 0 never succeeds and 100 always does.
 */
using System;
using behavior;

namespace tkd_ai_brain
{
    public class ChanceNode<T> : Node<T>
    {
        private Chance chance;
        private System.Random random = new System.Random();

        public string DebugMessage { get; set; }

        public ChanceNode(Chance pChance)
	    {
            this.chance = pChance;	
	    }

        public override void Reset()
        {
        }

        public override Result Update(T state)
        {
            return (Chance() ? Result.Success : Result.Fail);
        }

        private bool Chance()
        {
            var randomNumber = random.Next(0, 100);
            return (randomNumber < chance.Value);
        }

        public override void ClearLock(T state)
        {
            
        }
    }
}
