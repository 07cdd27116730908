/*
 * Runs a fixed 60 Hz two-player simulation over a 60-slot ring of frame states, where frame f
 * lives in slot f % 60 and relative index 0 is the newest frame. Callers add wall time with
 * AccumulateTime, then step while CanSimulate. A step first replays from the oldest frame whose
 * remote input was confirmed, then runs one new frame, confirmed or predicted with the last
 * received remote input. ConfirmInput marks predicted frames so the next step replays them, and
 * the ring owns and frees each frame's World.
 */
using System;

using ProtoBuf;

namespace tkd
{
	public class GameRunner
	{
		public enum SimulationStatus
		{
			Predicted,						   // Only a predicted simulation
			ConfirmedInput,				 		// Input was confirmed, but simulation needs to run!
			ConfirmedSimulation,			 	// Input and simulation are confirmed
		} 

		public struct SimulationState
		{
			public int FrameNumber;
			public Input2 Input0;
			public Input2 Input1;
			public World GameState;
			public SimulationStatus SimulationStatus;
		}

		public const int SIMULATION_FPS         = 60;
		public const int MAX_PREDICTED_FRAMES   = 50;
		public const double SIMULATION_FRAME_TIME = 1.0 / SIMULATION_FPS;

		/// <summary>
		/// Relative indices -59 through 0 walk the whole ring from oldest to newest; index 1 is the
		/// oldest slot again, which the next frame overwrites.
		/// </summary>
		public const int LOOP_START = -SIMULATION_FPS + 1;
		public const int LOOP_END   = 0;

		private int simulationFrameCounter;
		private SimulationState[] simulationStates;

		private int lastRemoteFrame;
		private Input2 lastRemote;

		public Action<SimulationState> StateConfirmed {get;set;}
		public StateEventsCallback     StateSimulated {get;set;}

		public double TimeScale {
			get;
			set;
		}

		public double TimeAccumulated {
			get;
			private set;
		}

		public GameConfig Config	{ get; private set; }

		public World PredictedState {
			get {
				return simulationStates[ToArrayIndex(0)].GameState; 
			}
		}

		/// <summary>
		/// Latest frame of the unbroken ConfirmedSimulation run from the oldest; e.g. if relative
		/// frame -3 is not confirmed, it returns frame -4.
		/// </summary>
		public World ConfirmedState {
			get {
				for (int i = LOOP_START; i <= LOOP_END; ++i) {
					if (i == LOOP_END)
					{
						return this[i].GameState;
					} else
					{
						var stateStatus = this[i + 1].SimulationStatus;
						if (stateStatus != SimulationStatus.ConfirmedSimulation)
						{
							return this[i].GameState;
						}
					}
				}
				throw new SimulationSanityException();
			}
		}

		/// <summary>
		/// Counts Predicted slots across the ring; SimulateNextFrame refuses to step once this
		/// reaches MAX_PREDICTED_FRAMES.
		/// </summary>
		public int PredictedFrameCount {
			get {
				int result = 0;
				for (int i = LOOP_START; i <= LOOP_END; ++i) {
					var status = this[i].SimulationStatus;
					if (status == SimulationStatus.Predicted) {
						++result;
					}
				}
				return result;
			}
		}

		public int SimulationFrame {
			get {
				return simulationFrameCounter;
			}
		}

		public int NextSimulationFrame {
			get {
				return SimulationFrame + 1;
			}
		}

		public bool CanSimulate {
			get {
				return TimeAccumulated >= SIMULATION_FRAME_TIME;
			}
		}

		public GameRunner( GameConfig config )
		{
			// Starts at frame 59 with slots 0 to 59 holding confirmed default frames 0 to 59, so
			// ToArrayIndex never gets a negative sum over the loop range.
			this.simulationFrameCounter = SIMULATION_FPS - 1;
			this.simulationStates = new SimulationState[ SIMULATION_FPS ];
			this.Config = config;
			this.TimeScale = 1;

			for ( int i = 0; i < SIMULATION_FPS; ++i ) {
				this.simulationStates[i].GameState = World.CreateDefault( config );
				this.simulationStates[i].FrameNumber = i;
				this.simulationStates[i].SimulationStatus = SimulationStatus.ConfirmedSimulation;
			}
		}

		public void AccumulateTime( double time )
		{
			this.TimeAccumulated += time * TimeScale;
		}

		public void ConfirmInput( int frameNumber, int remotePlayerId, Input2 remotePlayerInput )
		{
			// A frame from SimulationFrame-59 to SimulationFrame maps to its slot, e.g. frame 98
			// at SimulationFrame 100 gives -2, slot 38.
			int frameIndex = frameNumber - this.simulationFrameCounter;

			// Keeps the remote input of the highest frame seen, used as the guess for predicted
			// frames.
			if (frameNumber > this.lastRemoteFrame) {
				this.lastRemoteFrame = frameNumber;
				this.lastRemote = remotePlayerInput;
			}

			SimulationState simulationState = this[frameIndex];

			// Only predicted frames take the input; the struct copy must be written back, and the
			// indexer keeps the World because its pointer is unchanged.
			if ( simulationState.SimulationStatus == SimulationStatus.Predicted ) {

				simulationState.SimulationStatus = SimulationStatus.ConfirmedInput;

				if ( remotePlayerId == 0 ) {
					simulationState.Input0 = remotePlayerInput;
				} else {
					simulationState.Input1 = remotePlayerInput;
				}

				this[frameIndex] = simulationState;
			}
		}

		public bool SimulateNextFramePredicted( Input2 localInput, int localPlayer )
		{
			if(localPlayer == 0)
			{
				return SimulateNextFrame( localInput, this.lastRemote, true );
			} else
			{
				return SimulateNextFrame( this.lastRemote, localInput, true );
			}
		}

		public bool SimulateNextFrame( Input2 player0, Input2 player1 )
		{
			return this.SimulateNextFrame( player0, player1, false );
		}

		public bool SimulateNextFrame( Input2 localPlayerInput, Input2 remotePlayerInput, int localPlayerId, int remotePlayerId ) 
		{
			if ( localPlayerId == 0 ) {
				return SimulateNextFrame( localPlayerInput, remotePlayerInput, false );
			} else {
				return SimulateNextFrame( remotePlayerInput, localPlayerInput, false );
			}
		}

		private bool SimulateNextFrame( Input2 player0, Input2 player1, bool predicted )
		{
			// Checked only when EnableSanityCheck is defined; otherwise callers must check
			// CanSimulate.
			Sanity.Assert( this.CanSimulate );

			this.ResimulateConfirmedInput();

			SimulationState state = default( SimulationState );

			// A full prediction window stops the step without using accumulated time.
			if ( this.PredictedFrameCount == MAX_PREDICTED_FRAMES ) {
				return false;
			}

			state.Input0 = player0;
			state.Input1 = player1;

			state.GameState = WorldSim.Run( this[0].GameState, state.Input0, state.Input1 );
			state.FrameNumber = this[0].FrameNumber + 1;
			state.SimulationStatus = predicted ? SimulationStatus.Predicted : SimulationStatus.ConfirmedSimulation;

			if ( state.SimulationStatus == SimulationStatus.ConfirmedSimulation ) {
				if ( this.StateConfirmed != null ) {
					this.StateConfirmed( state );
				}
			}

			// Relative index 1 is the oldest slot, whose World is freed here; updating the counter
			// next makes this slot index 0.
			this[1] = state;

			this.simulationFrameCounter = state.FrameNumber; 

			if ( this.StateSimulated != null ) {
				// Callback exceptions are dropped so the frame stays stored and its time is still
				// consumed.
				try {
					this.StateSimulated( state.GameState, null );
				}
				catch ( Exception e ) {
				}
			}

			// One step consumes one frame of time, e.g. 0.02 s accumulated leaves about 0.0033 s.
			this.TimeAccumulated -= SIMULATION_FRAME_TIME;

			return true;
		}

		private void ResimulateConfirmedInput()
		{
			// Starts at -58 because each replayed frame needs its predecessor; one pass from the
			// oldest ConfirmedInput through the newest covers any later ones, hence the return.
			for ( int i = LOOP_START + 1;  i <= LOOP_END; ++i )
			{
				if ( this[i].SimulationStatus == SimulationStatus.ConfirmedInput )
				{
					for ( int z = i; z <= LOOP_END; ++z ) {
							SimulationState state = this[z];

							state.GameState = WorldSim.Run( this[z - 1].GameState, this[z].Input0, this[z].Input1 );
							// Predicted frames get the new world but stay predicted until their
							// own input is confirmed.
							if ( state.SimulationStatus != SimulationStatus.Predicted )
							{
								state.SimulationStatus = SimulationStatus.ConfirmedSimulation;
								if ( this.StateConfirmed != null ) {
									this.StateConfirmed( state );
								}
							}
	
							this[z] = state;

							if ( this.StateSimulated != null ) {
								try {
									this.StateSimulated( state.GameState, null );
								}
								catch ( Exception e ) {
								}
							}
					}
					return;
				}
			}
		}

		private unsafe SimulationState this[ int index ] {
			get {
				return simulationStates[ToArrayIndex(index)];
			}
			// Frees the slot's old World when the new value carries a different or unallocated
			// one, so each World has one owner; storing the same World back keeps it.
			set {
				IntPtr oldPtr = new IntPtr( this.simulationStates[ToArrayIndex(index)].GameState.StateUnchecked );
				IntPtr newPtr = new IntPtr( value.GameState.StateUnchecked );

				if ( this.simulationStates[ToArrayIndex(index)].GameState.MemoryAllocated ) {
					if ( !value.GameState.MemoryAllocated || newPtr != oldPtr ) {
						World.Free( this.simulationStates[ToArrayIndex(index)].GameState );
						this.simulationStates[ToArrayIndex(index)] = default( SimulationState );
					}
				}

				this.simulationStates[ToArrayIndex(index)] = value;			  
			}
		}

		private int ToArrayIndex( int index )
		{
			return ( this.simulationFrameCounter + index ) % SIMULATION_FPS;
		}
	}
}
