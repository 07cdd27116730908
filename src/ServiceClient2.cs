/*
 * Keeps one client connection to a lobby service alive for the whole game and routes its traffic
 * to the UI. Authenticate starts AuthenticateRoutine, which builds a fresh ServiceState, opens the
 * connection and sends the credentials. Update then drains received messages every frame: replies
 * that carry a response key go to the single pending request, and all other messages go through
 * the processor to the handlers registered in Awake, which update state and invoke the static
 * callback stacks. Requests made with SendWithResponse are queued and sent one at a time, while
 * Send writes straight to the connection. KeepAliveRoutine pings every eight seconds while
 * authenticated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Net;

using NorteNor;

public class ServiceClient2 : SingletonObject<ServiceClient2>
{
	/// <summary>
	/// These stacks are static, so callbacks pushed by any screen are shared. Each stack hands a
	/// message only to its top callback. The name given here is the stack's own label, not an entry
	/// name used by Push and Pop.
	/// </summary>
	public static UICallbackStack<Authenticate> Authenticated = new UICallbackStack<Authenticate>(typeof(Authenticate).Name);

	public static UICallbackStack<Dialog> Dialog = new UICallbackStack<Dialog>(typeof(Dialog).Name);

	public static UICallbackStack<News[]> NewsUpdate = new UICallbackStack<News[]>("NewsUpdate");

	public static UICallbackStack<Notice[]> NoticeUpdate = new UICallbackStack<Notice[]>("NoticeUpdate");

	public static UICallbackStack<StatisticsListing> StatisticsUpdate = new UICallbackStack<StatisticsListing>("StatisticsUpdate");

	public static UICallbackStack FriendsListChanged = new UICallbackStack("FriendsListChanged");

	public static UICallbackStack FriendsListInvitesChanged = new UICallbackStack("FriendsListInvitesChanged");

	public static UICallbackStack<MatchmakingStatus> MatchmakingStatus = new UICallbackStack<MatchmakingStatus>(typeof(MatchmakingStatus).Name);

	public static UICallbackStack<MatchmakingGroupUpdate> MatchmakingGroupUpdate = new UICallbackStack<MatchmakingGroupUpdate>(typeof(MatchmakingGroupUpdate).Name);

	public static UICallbackStack<MatchmakingGroupInvite> MatchmakingGroupInvite = new UICallbackStack<MatchmakingGroupInvite>(typeof(MatchmakingGroupInvite).Name);

	public static UICallbackStack<LobbyReadyCheck> LobbyReadyCheck = new UICallbackStack<LobbyReadyCheck>(typeof(LobbyReadyCheck).Name);

	public static UICallbackStack<LobbyError> LobbyError = new UICallbackStack<LobbyError>(typeof(LobbyError).Name);

	public static UICallbackStack<LobbyOpen> LobbyOpen = new UICallbackStack<LobbyOpen>(typeof(LobbyOpen).Name);

	public static UICallbackStack<LobbyCharacterSelect> LobbyCharacterSelect = new UICallbackStack<LobbyCharacterSelect>(typeof(LobbyCharacterSelect).Name);

	public static UICallbackStack<LobbyGameStarting> LobbyGameStarting = new UICallbackStack<LobbyGameStarting>(typeof(LobbyGameStarting).Name);

	public static UICallbackStack<LobbyGameRunning> LobbyGameRunning = new UICallbackStack<LobbyGameRunning>(typeof(LobbyGameRunning).Name);

	public static UICallbackStack<LobbyChatMessage> LobbyChatMessage = new UICallbackStack<LobbyChatMessage>(typeof(LobbyChatMessage).Name);

	public static UICallbackStack<LobbyPlayerUpdate> LobbyPlayerUpdate = new UICallbackStack<LobbyPlayerUpdate>(typeof(LobbyPlayerUpdate).Name);

	/// <summary>
	/// Read only by GetEndPoint to pick the server address.
	/// </summary>
	private ServiceClientMode _serviceMode;

	private ServiceClientMessageProcessor _processor;

	/// <summary>
	/// Holds all per-connection data. AuthenticateRoutine replaces it wholesale, and a connection
	/// error or OnDestroy resets it to default. That reset also clears the stored credentials, so
	/// AttemptReauth then does nothing.
	/// </summary>
	private ServiceState _state;

	/// <summary>
	/// Set false when an authentication attempt starts and true when any Authenticate reply
	/// arrives, whether it succeeds or fails. AuthenticateRoutine polls it to stop waiting.
	/// </summary>
	private bool _authenticateReplied;

	/// <summary>
	/// Pause time in UTC; null while the app is running.
	/// </summary>
	private DateTime? _lastPause;

	/// <summary>
	/// A queued or in-flight request. A default value has a null Request, which Update treats as
	/// meaning no request is pending.
	/// </summary>
	private struct ServiceRequest
	{
		/// <summary>
		/// Absolute deadline in Time.realtimeSinceStartup seconds. It is fixed when the request is
		/// queued, so time spent waiting in the queue counts against it.
		/// </summary>
		public float Timeout;

		public Message Request;

		public Action<Message, Message, Dialog> Callback;
	}

	private struct ServiceState
	{
		public ServiceClient ServiceClient;

		public Action<string> AuthenticateErrorCallback;

		public Action<string> AuthenticateSuccessCallback;

		public Authenticate Authenticate;

		public string Username;

		public string Password;

		public string LastWhisperUsername;

		public FriendList FriendList;

		public FriendListInvites FriendListInvites;

		public FriendListStatus FriendListStatus;

		public Guid LobbyId;

		public int Rank;

		/// <summary>
		/// Last key handed out by SendWithResponse. It is pre-incremented, so the first key is 1
		/// and all keys stay above zero, which is how Update tells replies apart from unsolicited
		/// messages.
		/// </summary>
		public int ResponseKey;

		/// <summary>
		/// At most one request is on the wire at a time.
		/// </summary>
		public ServiceRequest RequestPending;

		public Queue<ServiceRequest> RequestQueue;

		public ServiceClientGameStatus Status;
	}

	public void SetGameStatus(ServiceClientGameStatus status)
	{
		_state.Status = status;
	}

	public ServiceClientGameStatus GameStatus
	{
		get
		{
			return _state.Status;
		}
	}

	/// <summary>
	/// Enum.Parse is case-sensitive and also accepts numeric strings. Any failure, including a null
	/// string, sets the mode to Localhost and returns false.
	/// </summary>
	public bool SetServiceModeFromString(string serviceMode)
	{
		try
		{
			_serviceMode = (ServiceClientMode)Enum.Parse(typeof(ServiceClientMode), serviceMode);
			UnityEngine.Debug.Log("mode is " + serviceMode);
			return true;
		}
		catch (Exception)
		{
			UnityEngine.Debug.LogWarning("Invalid service mode " + serviceMode);
			_serviceMode = ServiceClientMode.Localhost;
		}
		return false;
	}

	/// <summary>
	/// True only after a successful Authenticate reply, on a connection that is still running and
	/// has no error.
	/// </summary>
	public bool IsAuthenticated
	{
		get
		{
			return _state.ServiceClient != null && _state.Authenticate != null && _state.ServiceClient.Running && string.IsNullOrEmpty(_state.ServiceClient.Error);
		}
	}

	public bool AuthenticateReplied
	{
		get
		{
			return _authenticateReplied;
		}
	}

	public Guid LobbyId
	{
		get
		{
			return _state.LobbyId;
		}
	}

	public bool InLobby
	{
		get
		{
			return _state.LobbyId != Guid.Empty;
		}
	}

	public string Username
	{
		get
		{
			return ((_state.Username != null) ? _state.Username : string.Empty);
		}
	}

	public string LastWhisperUsername
	{
		get
		{
			return ((_state.LastWhisperUsername != null) ? _state.LastWhisperUsername : string.Empty);
		}
	}

	public FriendList FriendList
	{
		get
		{
			return _state.FriendList;
		}
	}

	public FriendListInvites FriendListInvites
	{
		get
		{
			return _state.FriendListInvites;
		}
	}

	public FriendListStatus FriendListStatus
	{
		get
		{
			return _state.FriendListStatus;
		}
	}

	/// <summary>
	/// Guid.Empty whenever not authenticated, so it also drops to empty after a pause-triggered
	/// shutdown or a connection error.
	/// </summary>
	public Guid AccountId
	{
		get
		{
			return IsAuthenticated ? _state.Authenticate.AccountId : Guid.Empty;
		}
	}

	public Guid SessionToken
	{
		get
		{
			return AccountId;
		}
	}

	/// <summary>
	/// Set to -1 by each new authentication attempt and stays there until a received message
	/// carries a positive rank.
	/// </summary>
	public int Rank
	{
		get
		{
			return _state.Rank;
		}
	}

	/// <summary>
	/// Handlers are keyed by exact message type, and the processor rejects a second handler for the
	/// same type, so each type can be registered only once. DontDestroyOnLoad keeps the connection
	/// across scene loads, and the keep-alive coroutine runs for the object's whole lifetime.
	/// </summary>
	protected void Awake()
	{
		base.Awake();
		_processor = new ServiceClientMessageProcessor();
		_processor.Add<Dialog>(Dialog.Invoke);
		_processor.Add<Authenticate>(OnAuthenticate);
		_processor.Add<FriendWhisper>(OnFriendWhisper);
		_processor.Add<FriendList>(OnFriendList);
		_processor.Add<FriendListInvites>(OnFriendListInvites);
		_processor.Add<FriendListStatus>(OnFriendListStatus);
		_processor.Add<NewsListing>(OnNewsListing);
		_processor.Add<NoticeListing>(OnNoticeListing);
		_processor.Add<StatisticsListing>(StatisticsUpdate.Invoke);
		_processor.Add<MatchmakingStatus>(MatchmakingStatus.Invoke);
		_processor.Add<MatchmakingGroupUpdate>(MatchmakingGroupUpdate.Invoke);
		_processor.Add<MatchmakingGroupInvite>(MatchmakingGroupInvite.Invoke);
		_processor.Add<MatchmakingReconnectBegin>(OnMatchmakingReconnectBegin);
		_processor.Add<MatchmakingReconnectEnd>(OnMatchmakingReconnectEnd);
		_processor.Add<LobbyOpen>(OnLobbyOpen);
		_processor.Add<LobbyReadyCheck>(LobbyReadyCheck.Invoke);
		_processor.Add<LobbyCharacterSelect>(LobbyCharacterSelect.Invoke);
		_processor.Add<LobbyGameStarting>(LobbyGameStarting.Invoke);
		_processor.Add<LobbyGameRunning>(LobbyGameRunning.Invoke);
		_processor.Add<LobbyError>(OnLobbyError);
		_processor.Add<LobbyChatMessage>(OnLobbyChatMessage);
		_processor.Add<LobbyPlayerUpdate>(LobbyPlayerUpdate.Invoke);
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		StartCoroutine(KeepAliveRoutine());
	}

	/// <summary>
	/// The friend list and its status arrive separately, each with a version. The UI is told only
	/// when both versions agree; otherwise a request carrying both versions is sent. Example: list
	/// version 5 with status version 4 sends ListVersion 5 and StatusVersion 4, and raises nothing
	/// until a status with version 5 arrives.
	/// </summary>
	private void OnFriendList(FriendList message)
	{
		_state.FriendList = message;
		if (_state.FriendListStatus.Version == _state.FriendList.Version)
		{
			FriendsListChanged.Invoke();
		}
		else
		{
			Send(new FriendListRequest
			{
				ListVersion = _state.FriendList.Version,
				StatusVersion = _state.FriendListStatus.Version
			});
		}
	}

	private void OnFriendListInvites(FriendListInvites message)
	{
		_state.FriendListInvites = message;
		FriendsListInvitesChanged.Invoke();
	}

	/// <summary>
	/// Same version check as OnFriendList, triggered from the status side.
	/// </summary>
	private void OnFriendListStatus(FriendListStatus message)
	{
		_state.FriendListStatus = message;
		if (_state.FriendListStatus.Version == _state.FriendList.Version)
		{
			FriendsListChanged.Invoke();
		}
		else
		{
			Send(new FriendListRequest
			{
				ListVersion = _state.FriendList.Version,
				StatusVersion = _state.FriendListStatus.Version
			});
		}
	}

	/// <summary>
	/// Resuming after more than 15 seconds paused drops the connection. Paused at t and resumed at
	/// t+20 s shuts it down; resumed at t+10 s keeps it. The credentials stay, so AttemptReauth can
	/// reconnect.
	/// </summary>
	private void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			_lastPause = DateTime.UtcNow;
			return;
		}
		if (_lastPause.HasValue && _lastPause.Value.AddSeconds(15.0) < DateTime.UtcNow)
		{
			DestroyAuthState();
		}
		_lastPause = null;
	}

	private void OnMatchmakingReconnectEnd(MatchmakingReconnectEnd message)
	{
	}

	private void OnMatchmakingReconnectBegin(MatchmakingReconnectBegin message)
	{
	}

	/// <summary>
	/// Recording the lobby id makes InLobby true and lets Send fill it into lobby messages that
	/// lack one.
	/// </summary>
	private void OnLobbyOpen(LobbyOpen message)
	{
		_state.LobbyId = message.LobbyId;
		LobbyOpen.Invoke(message);
	}

	/// <summary>
	/// The callbacks passed to an authentication call are used at most once, because both are
	/// cleared after either outcome. The success callback receives the reply's Username, and the
	/// error callback receives its Password field. A failure also clears Authenticate, so
	/// IsAuthenticated turns false.
	/// </summary>
	private void OnAuthenticate(Authenticate message)
	{
		_authenticateReplied = true;
		if (message.Success)
		{
			_state.Authenticate = message;
			if (_state.AuthenticateSuccessCallback != null)
			{
				_state.AuthenticateSuccessCallback(message.Username);
			}
			_state.AuthenticateErrorCallback = null;
			_state.AuthenticateSuccessCallback = null;
		}
		else
		{
			_state.Authenticate = null;
			if (_state.AuthenticateErrorCallback != null)
			{
				_state.AuthenticateErrorCallback(message.Password);
			}
			_state.AuthenticateErrorCallback = null;
			_state.AuthenticateSuccessCallback = null;
		}
		// Listeners on the Authenticated stack receive every reply, successful or not.
		Authenticated.Invoke(message);
	}

	private void OnNewsListing(NewsListing message)
	{
		NewsUpdate.Invoke(message.News);
	}

	private void OnNoticeListing(NoticeListing message)
	{
		NoticeUpdate.Invoke(message.Notices);
	}

	/// <summary>
	/// Only records the sender; no UI stack is invoked for whispers.
	/// </summary>
	private void OnFriendWhisper(FriendWhisper message)
	{
		_state.LastWhisperUsername = message.Username;
	}

	/// <summary>
	/// Shuts the connection but keeps the rest of ServiceState, including the credentials and the
	/// request queue. Update then returns at once until a new authentication starts.
	/// </summary>
	public void DestroyAuthState()
	{
		if (_state.ServiceClient != null)
		{
			_state.ServiceClient.Shutdown();
		}
		_state.ServiceClient = null;
	}

	private void OnLobbyError(LobbyError message)
	{
	}

	private void OnLobbyChatMessage(LobbyChatMessage message)
	{
		LobbyChatMessage.Invoke(message);
	}

	private void OnDestroy()
	{
		if (_state.ServiceClient != null)
		{
			_state.ServiceClient.Shutdown();
		}
		// Unlike DestroyAuthState, this also wipes the credentials and the queued requests.
		_state = default(ServiceState);
	}

	/// <summary>
	/// Runs once per frame in three steps whose order matters: drain received messages, then expire
	/// the pending request, then send the next queued one. Because of this order, a reply that
	/// arrives this frame is matched before its deadline is checked.
	/// </summary>
	private void Update()
	{
		if (_state.ServiceClient == null)
		{
			return;
		}
		// Any error tears down and resets the whole state, including the credentials. Pending and
		// queued requests are dropped without their callbacks running.
		if (_state.ServiceClient.Error != null)
		{
			_state.ServiceClient.Shutdown();
			_state = default(ServiceState);
			return;
		}
		Message message = default(Message);
		while (_state.ServiceClient.Recv(out message))
		{
			// Any message may carry the player's rank; a zero or negative value leaves the stored
			// rank unchanged.
			if (message.Rank > 0)
			{
				_state.Rank = message.Rank;
			}
			// A positive response key marks a reply. It is matched only against the single pending
			// request; a reply with any other key is discarded and never reaches the processor.
			if (message.ResponseKey > 0)
			{
				if (_state.RequestPending.Request != null && _state.RequestPending.Request.ResponseKey == message.ResponseKey)
				{
					// Exceptions thrown by the callback are swallowed, and finally clears the slot
					// so the queue keeps moving. A Dialog reply is passed as the third argument
					// with a null response, the same shape the timeout path uses.
					try
					{
						if (message is Dialog)
						{
							_state.RequestPending.Callback(_state.RequestPending.Request, null, message as Dialog);
						}
						else
						{
							_state.RequestPending.Callback(_state.RequestPending.Request, message, null);
						}
					}
					catch (Exception)
					{
					}
					finally
					{
						_state.RequestPending = default(ServiceRequest);
					}
				}
			}
			else
			{
				_processor.Process(message);
			}
		}
		// The timeout callback receives a generated Dialog. It is not wrapped in a catch, so an
		// exception from it propagates after finally clears the slot.
		if (_state.RequestPending.Request != null && _state.RequestPending.Timeout < UnityEngine.Time.realtimeSinceStartup)
		{
			try
			{
				_state.RequestPending.Callback(_state.RequestPending.Request, null, new Dialog
				{
					Message = "Request to server timed out"
				});
			}
			finally
			{
				_state.RequestPending = default(ServiceRequest);
			}
		}
		// Example: two SendWithResponse calls get keys 1 and 2. Key 1 is sent on the next frame,
		// and key 2 only after key 1 is answered or times out.
		if (_state.RequestPending.Request == null && _state.RequestQueue.Count > 0)
		{
			_state.RequestPending = _state.RequestQueue.Dequeue();
			_state.ServiceClient.Send(_state.RequestPending.Request);
		}
	}

	public void RequestStatisticsUpdate()
	{
		Send(new StatisticsListing());
	}

	public void RequestNewsUpdate()
	{
		Send(new NewsListing());
	}

	public void RequestNoticeUpdate()
	{
		Send(new NoticeListing());
	}

	public void SubmitFeedback(string category, string header, string message)
	{
		Send(new FeedbackSubmit
		{
			Feedback = new Feedback
			{
				Category = category,
				Header = header,
				Message = message
			}
		});
	}

	/// <summary>
	/// Returns the coroutine so callers can yield on it. Its completion does not mean success,
	/// which is reported through the callbacks or AuthenticateReplied.
	/// </summary>
	public UnityEngine.Coroutine Authenticate(string username, string password, Action<string> errorCallback = null, Action<string> successCallback = null)
	{
		return StartCoroutine(AuthenticateRoutine(username, null, password, errorCallback, successCallback));
	}

	public UnityEngine.Coroutine AuthenticateWithNewName(string old_username, string new_username, string password, Action<string> errorCallback = null, Action<string> successCallback = null)
	{
		// The old name is sent alongside the new one in the Authenticate message.
		return StartCoroutine(AuthenticateRoutine(new_username, old_username, password, errorCallback, successCallback));
	}

	public void FindLobby(bool ranked, int gameSize)
	{
		Send(new MatchmakingSoloStart
		{
			Ranked = ranked,
			Size = gameSize
		});
	}

	public void FindLobbyCancel()
	{
		Send(new MatchmakingCancel());
	}

	public void PlayReadyCheck(LobbyReadyCheck readyCheck, bool ready)
	{
		// Sends back the same message object it received, with Ready set.
		readyCheck.Ready = ready;
		Send(readyCheck);
	}

	public void LobbySelectCharacter(int id, bool locked)
	{
		Send(new LobbyPickCharacter
		{
			Character = id,
			Locked = locked
		});
	}

	/// <summary>
	/// Sends the same message as FriendInviteAccept, but returns whether Send handed it to the
	/// connection.
	/// </summary>
	public bool FriendInvite(string username)
	{
		return Send(new FriendInvite
		{
			Username = username,
			Accept = true
		});
	}

	public void FriendInviteDecline(string username)
	{
		Send(new FriendInvite
		{
			Username = username,
			Accept = false
		});
	}

	public void FriendInviteAccept(string username)
	{
		Send(new FriendInvite
		{
			Username = username,
			Accept = true
		});
	}

	public void SendWhisper(string username, string message)
	{
		Send(new FriendWhisper
		{
			Username = username,
			Message = message
		});
	}

	public void SendLobbyChat(string message)
	{
		// The message is dropped silently unless authenticated, while the other senders only need
		// a connection.
		if (!IsAuthenticated)
		{
			return;
		}
		Send(new LobbyChatMessage
		{
			Message = message
		});
	}

	public void SendPlayerStats()
	{
	}


	public void GiveUpCurrentGame()
	{
	}

	/// <summary>
	/// Writes straight to the connection, bypassing the request queue and without checking
	/// authentication. Returns false only for a null message or when no connection exists. Lobby
	/// messages with an empty lobby id get the current LobbyId, which is itself empty outside a
	/// lobby.
	/// </summary>
	public bool Send(Message message)
	{
		if (message == null)
		{
			return false;
		}
		if (_state.ServiceClient == null)
		{
			return false;
		}
		LobbyMessage lobbyMessage = message as LobbyMessage;
		if (lobbyMessage != null && lobbyMessage.LobbyId == Guid.Empty)
		{
			lobbyMessage.LobbyId = LobbyId;
		}
		_state.ServiceClient.Send(message);
		return true;
	}

	/// <summary>
	/// Queues the request rather than sending it; Update sends it once no other request is pending.
	/// The callback later runs from Update with the reply, or with a Dialog for a server dialog or
	/// a timeout. The timeout is in seconds counted from this call, so the default allows 2 s.
	/// </summary>
	public void SendWithResponse<TRequest, TResponse>(Message message, Action<TRequest, TResponse, Dialog> callback, int timeout = 2) where TRequest : Message where TResponse : Message
	{
		if (message == null)
		{
			return;
		}
		message.ResponseKey = ++_state.ResponseKey;
		LobbyMessage lobbyMessage = message as LobbyMessage;
		if (lobbyMessage != null && lobbyMessage.LobbyId == Guid.Empty)
		{
			lobbyMessage.LobbyId = LobbyId;
		}
		_state.RequestQueue.Enqueue(new ServiceRequest
		{
			Request = message,
			Timeout = UnityEngine.Time.realtimeSinceStartup + timeout,
			Callback = SendWithResponse_CallbackWrapper(callback)
		});
	}

	/// <summary>
	/// Adapts the typed callback to the untyped queue slot. If the request is not a TRequest, or a
	/// non-null reply is not a TResponse, the callback is skipped silently.
	/// </summary>
	private Action<Message, Message, Dialog> SendWithResponse_CallbackWrapper<TRequest, TResponse>(Action<TRequest, TResponse, Dialog> callback) where TRequest : Message where TResponse : Message
	{
		return delegate(Message req, Message rep, Dialog dialog)
		{
			if (req is TRequest && (rep == null || rep is TResponse))
			{
				callback(req as TRequest, rep as TResponse, dialog);
			}
		};
	}

	/// <summary>
	/// Checks every 8 seconds for the object's lifetime; nothing is sent while unauthenticated.
	/// </summary>
	private IEnumerator KeepAliveRoutine()
	{
		while (true)
		{
			if (IsAuthenticated)
			{
				Send(new KeepAlive());
			}
			yield return new UnityEngine.WaitForSeconds(8f);
		}
	}

	/// <summary>
	/// Localhost uses the loopback address on port 10100, and the other modes resolve a hostname by
	/// DNS. An unlisted mode or a failed lookup returns null, which makes AuthenticateRoutine give
	/// up.
	/// </summary>
	private IPEndPoint GetEndPoint()
	{
		try
		{
			switch (_serviceMode)
			{
			case ServiceClientMode.Localhost:
				return new IPEndPoint(IPAddress.Loopback, 10100);
			case ServiceClientMode.WestEurope:
				return DNSLookup("lobby-eu.example");
			case ServiceClientMode.USCentral:
				return DNSLookup("lobby-us.example");
			case ServiceClientMode.SoutheastAsia:
				return DNSLookup("lobby-asia.example");
			case ServiceClientMode.Brazil:
				return DNSLookup("lobby-br.example");
			}
		}
		catch (Exception ex)
		{
			UnityEngine.Debug.LogWarning(ex.ToString());
		}
		return null;
	}

	public IPEndPoint ParseServerEndPoint(string endpoint)
	{
		return ParseEndPoint(endpoint);
	}

	/// <summary>
	/// Returns the first IPv4 address in the answer, paired with port 10100. IPv6-only answers,
	/// lookup errors and empty address lists all give null.
	/// </summary>
	private IPEndPoint DNSLookup(string hostname)
	{
		try
		{
			IPHostEntry hostEntry = Dns.GetHostEntry(hostname);
			foreach (IPAddress address in hostEntry.AddressList)
			{
				if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
				{
					return new IPEndPoint(address, 10100);
				}
			}
		}
		catch (Exception ex)
		{
			UnityEngine.Debug.LogWarning(ex.ToString());
		}
		return null;
	}

	/// <summary>
	/// Reuses the credentials of the last attempt. It does nothing if either is empty, which
	/// includes the case where a connection error or OnDestroy has reset the state.
	/// </summary>
	public IEnumerator AttemptReauth(Action<string> errorCallback = null, Action<string> successCallback = null)
	{
		if (string.IsNullOrEmpty(_state.Username))
		{
			yield break;
		}
		if (string.IsNullOrEmpty(_state.Password))
		{
			yield break;
		}
		yield return StartCoroutine(AuthenticateRoutine(_state.Username, null, _state.Password, errorCallback, successCallback));
	}

	/// <summary>
	/// Any existing connection is shut first. If no endpoint is found, the state is wiped and the
	/// routine ends without calling either callback.
	/// </summary>
	private IEnumerator AuthenticateRoutine(string username, string username_old, string password, Action<string> errorCallback, Action<string> successCallback)
	{
		if (_state.ServiceClient != null)
		{
			_state.ServiceClient.Shutdown();
			_state.ServiceClient = null;
		}
		IPEndPoint ep = GetEndPoint();
		if (ep == null)
		{
			_state = default(ServiceState);
			yield break;
		}
		// A fresh state brings new empty friend lists, so both versions start out equal, and a new
		// request queue; anything queued on the old connection is dropped.
		_authenticateReplied = false;
		_state = default(ServiceState);
		_state.Rank = -1;
		_state.Username = username;
		_state.Password = password;
		_state.AuthenticateErrorCallback = errorCallback;
		_state.AuthenticateSuccessCallback = successCallback;
		_state.FriendList = new FriendList();
		_state.FriendListStatus = new FriendListStatus();
		_state.FriendListInvites = new FriendListInvites();
		_state.RequestQueue = new Queue<ServiceRequest>();
		_state.ServiceClient = new ServiceClient();
		_state.ServiceClient.TypeModel = new ZalmeVex();
		_state.ServiceClient.Start(ep);
		// Sent directly rather than through the request queue, and no response key is set on it
		// here.
		_state.ServiceClient.Send(new Authenticate
		{
			Username_Old = username_old,
			Username = username,
			Password = password
		});
		// Waits up to 10 real-time seconds, one frame at a time, for OnAuthenticate to set the
		// flag. On expiry the routine just ends: the connection stays open and no callback fires.
		float timeout = UnityEngine.Time.realtimeSinceStartup + 10f;
		while (timeout > UnityEngine.Time.realtimeSinceStartup)
		{
			if (_authenticateReplied)
			{
				yield break;
			}
			yield return null;
		}
	}

	private static IPEndPoint ParseEndPoint(string endpoint)
	{
		string[] parts = endpoint.Split(':');
		if (parts.Length != 2)
		{
			throw new FormatException("Invalid endpoint format");
		}
		IPAddress address;
		if (!IPAddress.TryParse(parts[0], out address))
		{
			throw new FormatException("Invalid ip-adress");
		}
		int port;
		if (!int.TryParse(parts[1], NumberStyles.None, NumberFormatInfo.CurrentInfo, out port))
		{
			throw new FormatException("Invalid port");
		}
		return new IPEndPoint(address, port);
	}
}
