/*
 * Runs player 0 against an AI-driven player 1 on one GameRunner with no prediction, so predicted
 * and confirmed state are the same world. Each update resets the AI once when a countdown begins,
 * then simulates every frame the runner allows. During the Arena phase the AI picks player 1's
 * input from the confirmed world; otherwise player 1 gets the given input with player 0's action
 * copied in.
 */
using System;
using tkd;
using tkd_ai_player;
using tkd_ai_brain;

namespace tkd_game
{
	public class SinglePlayerGame : IGame
	{
		AiPlayer aiPlayer;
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

		/// <summary>
		/// Armed at the start and re-armed whenever Arena is seen, so the AI resets once per
		/// countdown rather than on every countdown frame.
		/// </summary>
		bool resetFlag = true;
		public SinglePlayerGame(tkd.GameConfig cfg,
			Repository repository, string aiConfigFile)
		{
			aiPlayer = AiPlayerCreator.CreatePlayer(cfg.arenaConfig, 1,
				new AiRepositoryWrapper(repository), aiConfigFile);
			runner = new GameRunner(cfg);
			runner.StateConfirmed = s => 
			{
				if(StateConfirmedCallback != null)
				{
					StateConfirmedCallback(s.GameState);
				}
			};
		}

		public void Update(double time, Input2 player)
		{
			Update(time, player, default(Input2));
		}

		public unsafe void Update(double time, Input2 p0, Input2 p1)
		{
			p1.Action = p0.Action; // debug
			
			if(resetFlag && ConfirmedState.State->PhaseSimulated == SimulationPhase.Countdown)
			{
				aiPlayer.Reset();
				resetFlag = false;
			}
			else if(!resetFlag && ConfirmedState.State->PhaseSimulated == SimulationPhase.Arena)
			{
				resetFlag = true;
			}

			runner.AccumulateTime(time);

			while(runner.CanSimulate)
			{
				Input2 p1Input = ConfirmedState.State->PhaseSimulated == SimulationPhase.Arena
					? aiPlayer.Update(ConfirmedState)
						: p1;

				if(!runner.SimulateNextFrame(p0, p1Input)) return;
			}
		}

		public void Dispose() { }
	}
}
