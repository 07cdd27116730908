/*
 * Picks one IGame implementation from the configured mode (network play, single player against AI,
 * or split screen) and forwards updates, worlds and callbacks to it. A shared tkd config is built
 * first, with both avatars given the same name and the avatars loaded, then handed to the chosen
 * mode. Network readings such as status, predicted frames, ping and stalling come from the NetGame
 * when one exists and fall back to fixed values otherwise.
 */
using System;
using tkd;
using System.Net;
using tkd.net2;
using tkd_ai_player;
using tkd_ai_brain;

namespace tkd_game
{
	public class Game : IGame
	{
		/// <summary>
		/// Set by the constructor to whichever mode object it built, and cleared by Dispose.
		/// </summary>
		IGame game;

		SplitScreenGame splitScreen;
		SinglePlayerGame singlePlayer;
		NetGame netGame;

		public GameConfig.Mode mode { get; set; }

		public long Ping {
			get
			{
				if(netGame == null)
					return 0;
				return netGame.Ping;
			}
		}

		public StateEventsCallback StateSimulatedCallback 
		{
			get
			{
				return game.StateSimulatedCallback;
			}
			set
			{
				game.StateSimulatedCallback = value;
			}
		}
		
		public Action<World> StateConfirmedCallback 
		{
			get
			{
				return game.StateConfirmedCallback;
			}
			set
			{
				game.StateConfirmedCallback = value;
			}
		}

		/// <summary>
		/// Reads avatar 0's stamina limit from the confirmed world, or 0 when that avatar slot is
		/// null.
		/// </summary>
		public int maxStamina
		{
			get
			{
				return game.ConfirmedState.Avatars[0] != null
					? game.ConfirmedState.Avatars[0].staminaConfig.maxAmount
						: 0;
			}
		}

		public Game(GameConfig cfg, Guid localId, Guid remoteId,
			IPEndPoint localAddress, IPEndPoint serverEndPoint,
			int localPlayer)
		{
			mode = cfg.mode;
			gameConfig = CreateGameConfig(cfg.repository);
			// Avatars load into the shared config before any mode object is built from it.
			gameConfig.arenaConfig.LoadAvatars(cfg.mode == tkd_game.GameConfig.Mode.SinglePlayer);
			// A mode value outside these three cases leaves game null.
			switch(cfg.mode)
			{
				case tkd_game.GameConfig.Mode.MultiPlayer:
					netGame = new NetGame(gameConfig, localId, remoteId,
						localAddress, serverEndPoint, localPlayer);
					game = netGame;
					break;
				case tkd_game.GameConfig.Mode.SinglePlayer:
					singlePlayer = new SinglePlayerGame(gameConfig, 
						gameConfig.arenaConfig.repository, cfg.aiConfigFile);
					game = singlePlayer;
					break;
				case tkd_game.GameConfig.Mode.SplitScreen:
					splitScreen = new SplitScreenGame(gameConfig);
					game = splitScreen;
					break;
			}
		}

		/// <summary>
		/// After this, game is null, so any forwarding member called later throws.
		/// </summary>
		public void Dispose()
		{
			game.Dispose();
			game = null;
		}

		#region IGame implementation
		
		/// <summary>
		/// Always 0, as are TimeSinceLastPacket and AvaragePacketTime; AliasedPing always returns
		/// 40 and IsHost always returns true.
		/// </summary>
		public int BytesPerSecondSent
		{
			get { return 0; }
		}

		public NetGameStatus NetworkStatus
		{
			get
			{
				if(IsNetworkedGame)
					return netGame.NetworkStatus;
				return NetGameStatus.None;
			}
		}

		public NetGameQoS NetworkQoS
		{
			get
			{
				if(IsNetworkedGame)
					return netGame.NetworkQoS;
				// Non-network modes report Smooth.
				return NetGameQoS.Smooth;
			}
		}

		public int LocalPredictedFrames
		{
			get
			{
				if(IsNetworkedGame)
					return netGame.LocalPredictedFrames;
				return 0;
			}
		}

		public int RemotePredictedFrames
		{
			get
			{
				if(IsNetworkedGame)
					return netGame.RemotePredictedFrames;
				return 0;
			}
		}

		public bool IsNetworkedGame
		{
			get
			{
				// Only the multiplayer case sets netGame.
				return netGame != null;
			}
		}

		public bool IsStalling
		{
			get	{ return Stalling; }
		}

		public int TimeSinceLastPacket
		{
			get
			{
				return 0;
			}
		}

		public int AvaragePacketTime
		{
			get { return 0; }
		}

		public float AliasedPing { get { return 40; } }

		public World PredictedState
		{
			get
			{
				return game.PredictedState;
			}
		}

		public World ConfirmedState
		{
			get
			{
				return game.ConfirmedState;
			}
		}

		public bool IsHost
		{
			get { return true; }
		}

		public int LocalPlayerIndex
		{
			get
			{
				if(IsNetworkedGame)
					return netGame.LocalPlayerIndex;
				return 0;
			}
		}

		public tkd.GameConfig GameConfig { get { return gameConfig; } }

		public void ForgetSessions() { }

		public void Update(double time, Input2 localInput)
		{
			game.Update(time, localInput);
		}

		public void Update(double time, Input2 p0, Input2 p1)
		{
			game.Update(time, p0, p1);
		}

		public bool Stalling
		{
			get
			{
				// Tests the active game rather than netGame, so after Dispose this returns false.
				if(game is NetGame)
					return (game as NetGame).Stalling;
				return false;
			}
		}

		public bool StallingSelf
		{
			get
			{
				if(game is NetGame)
					return (game as NetGame).StallingSelf;
				return false;
			}
		}
		#endregion

		tkd.GameConfig gameConfig;

		/// <summary>
		/// Only the repository and the two avatar names are filled in; mode and AI file are not
		/// copied into this config.
		/// </summary>
		tkd.GameConfig CreateGameConfig(Repository repository)
		{
			var cfg = new tkd.GameConfig();
			var ac = cfg.arenaConfig;
			ac.repository = repository;
			ac.avatar0Name = "AvatarMale01";
			ac.avatar1Name = "AvatarMale01";
			
			return cfg;
		}
	}

	public struct GameButtonInput
	{
		public bool attackHigh;
		public bool attackLow;
		public bool dodge;
		public bool block;
		public bool forward;
		public bool backward;
	}

	/// <summary>
	/// Settings from the caller, separate from the tkd config built from them; being a struct, it
	/// is passed by value.
	/// </summary>
	public struct GameConfig
	{
		public Mode mode;
		public Repository repository;
		public string aiConfigFile;

		public enum Mode
		{
			SinglePlayer,
			MultiPlayer,
			SplitScreen,
		}
	}
}
