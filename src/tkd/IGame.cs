/*
 * Common contract for every game mode: predicted and confirmed worlds, two callback hooks,
 * disposal, and per-tick updates taking one or both players' input.
 */
using System;

namespace tkd
{
	public interface IGame : IDisposable
	{
		World PredictedState { get;  }
		World ConfirmedState { get;  }

		Action<World> StateConfirmedCallback { get; set; }
		StateEventsCallback StateSimulatedCallback { get; set; }

		void Update(double time, Input2 localInput);
		void Update(double time, Input2 p0, Input2 p1);
	}
}
