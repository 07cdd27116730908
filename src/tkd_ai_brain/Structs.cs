/*
 * Plain AI data: attack blocking and counter flags, a frame span given as minimum and delta, and a
 * defensive factor.
 */
using behavior;

namespace tkd_ai_brain
{
	public struct Attack
	{
		public bool canBeBlockedByOpponent;
		public bool canCounterAttack;
		public bool canBeBlockedByOpponentInTheFuture;
	}

	public struct FrameCountSpan
	{
		public FrameCount minimum;
		public FrameCount delta;
	}

	public struct AvatarConfig
	{
		public int defensiveFactor;
	}
}
