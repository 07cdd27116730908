/*
 * Runs a two-player match over the network on top of one GameRunner. The client's OnMessage
 * handler queues incoming remote inputs and confirms those already reached by the simulation. Each
 * Update polls first, then, only while Connected, UpdateGame sets a time scale from how far local
 * simulation runs ahead and simulates as many frames as the runner allows. A frame uses the front
 * queued remote input when there is one and is otherwise predicted. Every frame the runner accepts
 * records the local input and sends it to the peer.
 */
using System;
using tkd;
using fenvibex.net;
using System.Diagnostics;
using ProtoBuf.Meta;
using fenvibex.net.simple;
using System.Linq;

namespace tkd.net2
{
	#region Structs/Enums
	
	public enum NetGameStatus
	{ None, Starting, StartFailed, Started, Connecting, ConnectingFailed, HandshakeFailed, Connected, Disconnected }

	public enum NetGameQoS
	{ Smooth, Jittery, Unstable, Background, Unknown }

	#endregion
	#region InputFrame
	
	/// <summary>
	/// One player's input for one frame, linkable into a DoubleList; converting to and from the
	/// network message copies frame, action and keys only.
	/// </summary>
	class InputFrame : IListNode
	{
		public int frame;
		public Input2 input;

		#region IListNode implementation
		object _prev;
		public object prev { get {return _prev; } set {_prev=value;} }
		object _next;
		public object next { get {return _next; } set {_next=value;} }
		object _list;
		public object list { get {return _list; } set {_list=value;} }
		#endregion

		public fenvibex.net.NetMessage_TkdInput ToNetwork()
		{
			return new NetMessage_TkdInput()
				{ Frame = frame, Action = input.Action, Keys = input.Keys };
		}

		public static InputFrame FromNetwork(fenvibex.net.NetMessage_TkdInput msg)
		{
			return new InputFrame()
				{ frame = msg.Frame,
					input = new Input2() { Action = msg.Action, Keys = msg.Keys } };
		}
	}

	#endregion
	#region StatePacket

	/// <summary>
	/// Serialized state for one frame; VerifyStates marks the local and remote copies verified once
	/// compared, so each pair is checked once.
	/// </summary>
	public class StatePacket
	{
		public int frame;
		public byte[] state;
		public bool delivered;
		public bool verified;
	}

	#endregion

	public class NetGame : IGame, IDisposable
	{
		public StateEventsCallback StateSimulatedCallback
		{
			get
			{
				// Kept on the runner itself, not copied here, so getting and setting go straight
				// to its StateSimulated slot.
				return gameRunner.StateSimulated;
			}
			set
			{
				gameRunner.StateSimulated = value;
			}
		}

		/// <summary>
		/// Invoked from StateConfirmed, the method bound to the runner's confirm hook in the
		/// constructor.
		/// </summary>
		Action<World> stateConfirmedCallback;
		public Action<World> StateConfirmedCallback
		{
			get { return stateConfirmedCallback; }
			set { stateConfirmedCallback = value; }
		}

		public Action<NetGameStatus> StateChanged { get; set; }
		public NetGameStatus NetworkStatus { get; private set; }
		public NetGameQoS NetworkQoS { get; private set; }
		/// <summary>
		/// UpdateTimeScale slows local time when local predicted frames are four or more above
		/// this.
		/// </summary>
		public int RemotePredictedFrames { get; private set; }
		public int LocalPlayerIndex { get; private set; }
		public int RemotePlayerIndex { get; private set; }

		public long Ping
		{
			get
			{
				return _netClient.Ping;
			}
		}

		#region const
		/// <summary>
		/// Also sizes both ring buffers to 60 entries and starts both max-frame counters at 59;
		/// PACKET_INTERVAL is then 1/60, about 0.0167 seconds.
		/// </summary>
		public const int PACKET_RATE = 60;
		public const double PACKET_INTERVAL = 1d / PACKET_RATE;
		#endregion
		#region static

		public static TypeModel TypeModelSerializer;
		#endregion

		fenvibex.net.simple.Client _netClient;

		Stopwatch netStopwatch;
		RingBuffer<int> netPacketTimes;
		RingBuffer<int> netPacketSizes;

		GameRunner gameRunner;
		GameConfig gameConfig;

		/// <summary>
		/// Grows by the time passed to each UpdateGame call.
		/// </summary>
		double netSendAcc = 0;
		/// <summary>
		/// Local entries get one per accepted frame; remote entries stay in arrival order and are
		/// consumed from the front.
		/// </summary>
		DoubleList<InputFrame> localInputBuffer;
		DoubleList<InputFrame> remoteInputBuffer;
		/// <summary>
		/// Slots indexed by frame number, read by VerifyStates.
		/// </summary>
		StatePacket[] localState = new StatePacket[20000];
		StatePacket[] remoteState = new StatePacket[20000];
		int remoteInputMaxFrameReceived = PACKET_RATE - 1;
		int localInputMaxFrameConfirmed = PACKET_RATE - 1;

		public int LocalPredictedFrames
		{
			get
			{
				return gameRunner.PredictedFrameCount;
			}
		}
		
		public World ConfirmedState
		{
			get
			{
				return gameRunner.ConfirmedState;
			}
		}

		public World PredictedState
		{
			get
			{
				return gameRunner.PredictedState;
			}
		}

		public NetGame(GameConfig config, Guid localId, Guid remoteId,
			System.Net.IPEndPoint localAddress, System.Net.IPEndPoint serverEndPoint,
			int localPlayer)
		{
			gameConfig = config;
			gameRunner = new GameRunner(config);
			// Binding the hook to a method, not to the callback itself, lets
			// StateConfirmedCallback be replaced at any time after construction.
			gameRunner.StateConfirmed = StateConfirmed;

			LocalPlayerIndex = localPlayer;
			// The two players are indexed 0 and 1: local 0 gives remote 1, local 1 gives remote 0.
			RemotePlayerIndex = 1 - localPlayer;

			localInputBuffer = new DoubleList<InputFrame>();
			remoteInputBuffer = new DoubleList<InputFrame>();

			_netClient = new fenvibex.net.simple.Client();
			_netClient.Connect(localId, remoteId, localAddress, serverEndPoint);
			_netClient.OnMessage
				+= netClient_OnMessage;

			netStopwatch = new Stopwatch();
			netStopwatch.Stop();

			netPacketTimes = new RingBuffer<int>(PACKET_RATE);
			netPacketTimes.autofree = true;
			netPacketSizes = new RingBuffer<int>(PACKET_RATE);
			netPacketSizes.autofree = false;

			// Set directly rather than through ChangeStatus; no StateChanged listener can be
			// attached yet during construction.
			NetworkStatus = NetGameStatus.Connected;
		}
		
		public void Update(double time, Input2 localInput)
		{
			// Polling comes before the status check, so messages are handled even when the game is
			// not simulating.
			PollNetwork();

			if(NetworkStatus == NetGameStatus.Connected)
			{
				UpdateGame(time, localInput);
			}
		}
		
		public void Update(double time, Input2 player0, Input2 player1)
		{
			// Only the local player's input is taken; the other player's arrives over the network.
			throw new NotSupportedException("multiplayer does not support input from both players");
		}
		
		public void Dispose()
		{

		}

		/// <summary>
		/// Calls to this method are compiled only when the EnableVerifyStates symbol is defined.
		/// Each frame slot holding both copies is compared byte by byte over State.Size bytes,
		/// asserting on any difference.
		/// </summary>
		[Conditional("EnableVerifyStates")]
		void VerifyStates()
		{
			for(int i = 0; i < localState.Length; i++)
			{
				if(localState[i] != null && remoteState[i] != null)
				{
					var local = localState[i];
					var remote = remoteState[i];
					if(!local.verified)
					{
						unsafe
						{
							for(int j = 0; j < State.Size; j++)
							{
								if(local.state[j] != remote.state[j])
								{
									Debug.Assert(false, "states mismatch");
								}
							}
						}
						local.verified = true;
						remote.verified = true;
					}
				}
			}
		}
		
		void StateConfirmed(GameRunner.SimulationState s)
		{
			if(StateConfirmedCallback != null)
			{
				StateConfirmedCallback(s.GameState);
			}
		}

		public bool Stalling { get; private set; }
		public bool StallingSelf { get; private set; }

		/// <summary>
		/// Any queued remote input counts as the next frame's; frameNumber is not compared, so
		/// correctness rests on the queue being in frame order.
		/// </summary>
		bool HasRemoteInputForFrame(int frameNumber, out Input2 input)
		{
			if(remoteInputBuffer.count > 0)
			{
				input = remoteInputBuffer.first.input;
				return true;
			}
			
			input = default(Input2);
			return false;
		}

		/// <summary>
		/// Checked top-down, the first match wins: MAX_PREDICTED_FRAMES or more gives 0 (stall),
		/// over 15 gives 0.90, over 10 gives 0.95, under 2 gives 1.5 only with more than one remote
		/// input queued, otherwise 1.0. Example: 12 predicted gives 0.95; 5 predicted with remote 1
		/// gives 0.95 (5 ≥ 1+4); 5 with remote 2 gives 1.0.
		/// </summary>
		void UpdateTimeScale()
		{
			var localPredictedFrames = gameRunner.PredictedFrameCount;
			
			// Slow down local time.
			if(localPredictedFrames >= GameRunner.MAX_PREDICTED_FRAMES)
			{
				gameRunner.TimeScale = 0;
			}
			else if(localPredictedFrames > 15)
			{
				gameRunner.TimeScale = 0.90;
			}
			else if(localPredictedFrames > 10)
			{
				gameRunner.TimeScale = 0.95;
			}
			// Speed up local time.
			else if(localPredictedFrames < 2)
			{
				// Only "drift" local time when we actually have new packets from remote player.
				if(remoteInputBuffer.count > 1)
				{
					gameRunner.TimeScale = 1.5;
				}
				else
				{
					gameRunner.TimeScale = 1.0;
				}
			}
			// Run at speed.
			else if(localPredictedFrames >= RemotePredictedFrames + 4)
			{
				gameRunner.TimeScale = 0.95;
			}
			else
			{
				gameRunner.TimeScale = 1.0;
			}
		}

		/// <summary>
		/// Tags the input with the runner's SimulationFrame as read after the frame was simulated;
		/// the queued entry and the sent message are separate objects with the same frame and
		/// input.
		/// </summary>
		void PushLocalInput(Input2 localInput)
		{
			var sample = new InputFrame()
				{ frame = gameRunner.SimulationFrame, input = localInput, };

			localInputBuffer.AddLast(new InputFrame() {
				frame = gameRunner.SimulationFrame,
				input = localInput,
			});

			_netClient.Send(sample.ToNetwork());
		}

		void UpdateGame(double time, Input2 localInput)
		{
			netSendAcc += time;
			UpdateTimeScale();
			// Stalling is true only when the time scale is 0. StallingSelf changes only while
			// stalling, set when nothing was received for over a second, and otherwise keeps its
			// last value. Both are set before simulating, as a refused frame ends the update.
			Stalling = gameRunner.TimeScale <= 0;
			if(Stalling)
			{
				StallingSelf = _netClient.LastRecv.AddSeconds(1) < DateTime.UtcNow;
			}
			gameRunner.AccumulateTime(time);

			// The same localInput feeds every frame this loop runs. The loop ends when the runner
			// can simulate no more or refuses a frame; a refused frame sends nothing and leaves
			// the remote input queued for the next update.
			while(gameRunner.CanSimulate)
			{
				Input2 remoteInput;
				if(HasRemoteInputForFrame(gameRunner.NextSimulationFrame, out remoteInput))
				{
					if(gameRunner.SimulateNextFrame(localInput, remoteInput,
						LocalPlayerIndex, RemotePlayerIndex))
					{
						// Input is sent and the remote input dropped only after the runner accepts
						// the frame.
						PushLocalInput(localInput);
						remoteInputBuffer.RemoveFirst();
					}
					else
					{
						return;
					}
				}
				else
				{
					// With no remote input queued, the frame runs from local input alone.
					if(gameRunner.SimulateNextFramePredicted(localInput, LocalPlayerIndex))
					{
						PushLocalInput(localInput);
					}
					else
					{
						return;
					}
				}
			}
		}

		unsafe void PollNetwork()
		{
			// Packets are handed over in order in every phase, so remote inputs queue in frame order.
			_netClient.Poll(true);
		}

		/// <summary>
		/// Updates the status and notifies StateChanged when a listener is set.
		/// </summary>
		void ChangeStatus(NetGameStatus status)
		{
			NetworkStatus = status;
			if(StateChanged != null)
			{
				StateChanged(NetworkStatus);
			}
		}

		void CalculateQoS()
		{
			NetworkQoS = NetGameQoS.Unknown;
		}

		/// <summary>
		/// Remote inputs queue in arrival order, which PollNetwork keeps as frame order. Front entries whose frame is at or before the
		/// current simulation frame are confirmed into the runner and removed.
		/// </summary>
		void netClient_OnMessage(NetMessage message)
		{
			// Other message types are ignored.
			if(message is NetMessage_TkdInput)
			{
				remoteInputBuffer.AddLast(InputFrame.FromNetwork(message as NetMessage_TkdInput));
				// Example: with SimulationFrame 100 and queued frames 99, 100, 101, the first two
				// are confirmed and removed, leaving 101 as the front for HasRemoteInputForFrame.
				while(remoteInputBuffer.count > 0 && remoteInputBuffer.first.frame <= gameRunner.SimulationFrame)
				{
					var item = remoteInputBuffer.RemoveFirst();
					gameRunner.ConfirmInput(item.frame, RemotePlayerIndex, item.input);
				}
			}
		}

		public static int LocalPacketInterval = 0;
		public static int LocalPacketInputCount = 0;
	}
}
