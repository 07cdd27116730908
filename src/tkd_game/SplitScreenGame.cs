/*
 * Runs two local players on one GameRunner with no prediction, so predicted and confirmed state
 * are the same world. Only the two-input Update advances play: it accumulates time and simulates
 * frames until the runner can't or refuses one.
 */
using System;
using tkd;

namespace tkd_game
{
	public class SplitScreenGame : IGame
	{
		GameRunner runner;

		public World PredictedState
		{ get { return runner.ConfirmedState; } }

		public World ConfirmedState
		{ get { return runner.ConfirmedState; } }

		Action<World> stateConfirmedCallback;
		public Action<World> StateConfirmedCallback
		{
			get { return stateConfirmedCallback; }
			set { stateConfirmedCallback = value; }
		}

		public StateEventsCallback StateSimulatedCallback
		{
			get { return runner.StateSimulated; }
			set { runner.StateSimulated = value; }
		}

		public SplitScreenGame(tkd.GameConfig cfg)
		{
			runner = new GameRunner(cfg);
			runner.StateConfirmed = s => 
			{
				if(StateConfirmedCallback != null)
				{
					StateConfirmedCallback(s.GameState);
				}
			};
		}

		/// <summary>
		/// Single-input updates do nothing in this mode.
		/// </summary>
		public void Update(double time, Input2 localInput)
		{

		}

		public void Update(double time, Input2 p0, Input2 p1)
		{
			runner.AccumulateTime(time);

			while(runner.CanSimulate)
			{
				if(!runner.SimulateNextFrame(p0, p1)) return;
			}
		}

		public void Dispose() { }
	}
}
