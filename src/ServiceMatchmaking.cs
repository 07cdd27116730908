/*
 * Runs a two-player ranked matchmaking search through the ServiceClient2 singleton and hands the
 * caller at most one Result per search. Begin is a coroutine that checks network reachability and
 * the client, signs in again, registers message handlers, sends the start request and then waits
 * until _aborted turns true. Server messages then drive the search: an accepted ready check, an
 * open lobby that registers the lobby handlers, player updates that record the seat, a character
 * prompt answered with the chosen character, and a running game that delivers GameFound. Errors, a
 * dropped queue and Cancel all end through Callback, which unregisters the handlers and sets
 * _aborted, releasing Begin's loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NorteNor;
using UnityEngine;

public class ServiceMatchmaking
{
    public enum MatchmakingErrors
    {
        NotAuthenticated,
        NotConnectedToWifi,
        ServerVersionMismatch,
        CODE_047,
        CODE_048,
        CODE_049,
    }

    /// <summary>
    /// Only these three errors have their own phrase; CODE_047, CODE_048 and CODE_049 fall through
    /// to the generic code message in GetLocalizedErrorString.
    /// </summary>
    private static readonly Dictionary<ServiceMatchmaking.MatchmakingErrors, string> machmakingErrorLocale = new Dictionary<MatchmakingErrors, string>
    {
        { MatchmakingErrors.NotAuthenticated, "matchmaking.errors.authenticating" },
        { MatchmakingErrors.NotConnectedToWifi, "matchmaking.errors.wifi" },
        { MatchmakingErrors.ServerVersionMismatch, "multiplayer.matchmake.error.versionMismatch" }
    };

    /// <summary>
    /// Sent as the request's Version; the server answers "256" when it does not match, see
    /// ParseServerError.
    /// </summary>
    private string _version;

    /// <summary>
    /// Set by Cancel, AbortWithError and Callback, and never cleared; Begin's wait loop ends when
    /// it turns true.
    /// </summary>
    private bool _aborted;

    /// <summary>
    /// True from Begin until the first ready check arrives, so a search can only be cancelled while
    /// still queued.
    /// </summary>
    private bool _cancelAllowed;

    /// <summary>
    /// Filled from the start response and compared in OnMatchmakingStatus to recognise status
    /// messages for this search.
    /// </summary>
    private Guid _group;

    private int _character;

    /// <summary>
    /// Held at -1 until a LobbyPlayerUpdate supplies the seat.
    /// </summary>
    private int _localPlayerNumber;

    private LobbyPlayer[] _players;

    /// <summary>
    /// Non-null only while a search is in flight; Callback clears it after delivering a result.
    /// </summary>
    private Action<Result> _callback;

    public ServiceMatchmaking(string version, string region)
    {
        this._version = version;
    }

    private static string GetLocalizedErrorString(MatchmakingErrors error)
    {
        string key;
        if (machmakingErrorLocale.TryGetValue(error, out key))
        {
            return Globalizer.GetLocalizedPhrase(key);
        }
        // An unmapped error gets the generic phrase followed by the enum name, so CODE_048 shows
        // as that phrase plus "CODE_048".
        return Globalizer.GetLocalizedPhrase("multiplayer.matchmake.error.code") + error;
    }

    /// <summary>
    /// Only the server code "256" is translated; any other message, or null, is returned unchanged.
    /// </summary>
    public static string ParseServerError(string error)
    {
        if (error != null)
        {
            if (error == "256")
            {
                return ServiceMatchmaking.GetLocalizedErrorString(MatchmakingErrors.ServerVersionMismatch);
            }
        }
        return error;
    }

    public bool CancelAllowed
    {
        get
        {
            return this._cancelAllowed;
        }
    }

    public abstract class Result
    {
        protected Result()
        {
        }
    }

    public class UserCancel : Result
    {
        public UserCancel()
        {
        }
    }

    public class GameFound : Result
    {
        public Guid LocalPeerId;

        public Guid RemotePeerId;

        public int ArenaIndex;

        public int LocalPlayerNumber;

        public LobbyPlayer[] Players;

        public ServiceMatchmaking ServiceMatchmaking;

        public LobbyGameRunning LobbyGameRunning;

        public GameFound()
        {
        }

        public int OpponentPlayerNumber
        {
            get
            {
                // Seats are 0 and 1, so 0 gives 1 and 1 gives 0; if no player update arrived, -1
                // gives 2.
                return 1 - this.LocalPlayerNumber;
            }
        }
    }

    public class Error : Result
    {
        public string Message;

        public Error()
        {
        }
    }

    public IEnumerator Begin(int character, Action<Result> callback)
    {
        // A non-null callback means an earlier Begin is still in flight, so a second one fails
        // with CODE_048, to its own callback, and leaves the first search as it is.
        if (this._callback != null)
        {
            callback(new Error { Message = ServiceMatchmaking.GetLocalizedErrorString(MatchmakingErrors.CODE_048) });
            yield break;
        }
        // Cancel works from here on, even during reauthentication, before any request is sent.
        this._cancelAllowed = true;
        this._callback = callback;
        // Only LAN reachability passes; a connection over mobile data is reported as no Wi-Fi.
        if (Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            this.AbortWithError(ServiceMatchmaking.GetLocalizedErrorString(MatchmakingErrors.NotConnectedToWifi));
            yield break;
        }
        if (!SingletonObject<ServiceClient2>.Instance)
        {
            this.AbortWithError(ServiceMatchmaking.GetLocalizedErrorString(MatchmakingErrors.CODE_049));
            yield break;
        }
        yield return SingletonObject<ServiceClient2>.Instance.StartCoroutine(SingletonObject<ServiceClient2>.Instance.AttemptReauth(null, null));
        // A cancel while signing in again has already answered the caller: no search starts.
        if (this._aborted)
        {
            yield break;
        }
        if (!SingletonObject<ServiceClient2>.Instance.IsAuthenticated)
        {
            this.AbortWithError(ServiceMatchmaking.GetLocalizedErrorString(MatchmakingErrors.NotAuthenticated));
            yield break;
        }
        this._character = character;
        this._localPlayerNumber = -1;
        // Both handlers are registered before the request is sent, so replies that arrive quickly
        // find them.
        ServiceClient2.LobbyReadyCheck.Push(typeof(ServiceMatchmaking), new Action<LobbyReadyCheck>(this.OnLobbyReadyCheck));
        MatchmakingSoloStart matchmakingSoloStart = new MatchmakingSoloStart();
        matchmakingSoloStart.Size = 2;
        matchmakingSoloStart.Region = "northeurope";
        matchmakingSoloStart.Ranked = true;
        matchmakingSoloStart.Version = this._version;
        ServiceClient2.MatchmakingStatus.Push(typeof(ServiceMatchmaking), new Action<MatchmakingStatus>(this.OnMatchmakingStatus));
        // The answer goes to OnMatchmakingSoloStartResponse; later status messages go to
        // OnMatchmakingStatus.
        SingletonObject<ServiceClient2>.Instance.SendWithResponse<MatchmakingSoloStart, MatchmakingStatus>(matchmakingSoloStart, new Action<MatchmakingSoloStart, MatchmakingStatus, Dialog>(this.OnMatchmakingSoloStartResponse), 2);
        // Keeps the coroutine alive until the search ends by result, error or cancel.
        while (!this._aborted)
        {
            yield return null;
        }
        yield break;
    }

    public void Cancel()
    {
        // A no-op after a ready check or once the search has ended, so the caller never gets a
        // second result.
        if (this._cancelAllowed && !this._aborted)
        {
            this._aborted = true;
            if (SingletonObject<ServiceClient2>.Instance)
            {
                SingletonObject<ServiceClient2>.Instance.Send(new MatchmakingCancel());
            }
            this.Callback(new UserCancel());
        }
    }

    /// <summary>
    /// Unlike CancelAllowed, this is also false once the search has ended.
    /// </summary>
    public bool IsCancelAllowed()
    {
        return this._cancelAllowed && !this._aborted;
    }

    private void AbortWithError(MatchmakingErrors error)
    {
        this._aborted = true;
        this.Callback(new Error
        {
            Message = ServiceMatchmaking.GetLocalizedErrorString(error)
        });
        this._callback = null;
    }

    /// <summary>
    /// Every shown call passes no args, so the message is used verbatim; with args it goes through
    /// string.Format.
    /// </summary>
    private void AbortWithError(string error, params object[] args)
    {
        this._aborted = true;
        this.Callback(new Error
        {
            Message = args.Length == 0 ? error : string.Format(error, args)
        });
        this._callback = null;
    }

    private void OnMatchmakingSoloStartResponse(MatchmakingSoloStart req, MatchmakingStatus rep, Dialog dialog)
    {
        Debug.Log("ServiceMatchmaking.OnMatchmakingSoloStartResponse");
        if (dialog != null)
        {
            // Callback never pops the ready check handler, so a failed start removes it here.
            ServiceClient2.LobbyReadyCheck.Pop(typeof(ServiceMatchmaking));
            this.AbortWithError(ServiceMatchmaking.ParseServerError(dialog.Message));
        }
        else
        {
            this._group = rep.Group;
        }
    }

    private void OnMatchmakingStatus(MatchmakingStatus message)
    {
        Debug.Log("ServiceMatchmaking.OnMatchmakingStatus");
        // A None (idle) status for our own group means the queue was dropped. The Guid.Empty test stops
        // a match while _group is still unset, since both would then be empty.
        if (message.Status == AccountMatchmakingStatus.None && message.Group != Guid.Empty && message.Group == this._group)
        {
            this.AbortWithError(MatchmakingErrors.CODE_047);
        }
    }

    private void OnLobbyReadyCheck(LobbyReadyCheck msg)
    {
        Debug.Log("ServiceMatchmaking.OnLobbyReadyCheck");
        // Cancel stays off from the first ready check, whether it is accepted or declined.
        this._cancelAllowed = false;
        if (this._aborted)
        {
            SingletonObject<ServiceClient2>.Instance.PlayReadyCheck(msg, false);
            return;
        }
        SingletonObject<ServiceClient2>.Instance.PlayReadyCheck(msg, true);
        // Lobby handlers follow only an accepted ready check.
        ServiceClient2.LobbyOpen.Push(typeof(ServiceMatchmaking), new Action<LobbyOpen>(this.OnLobbyOpen));
    }

    private void OnLobbyOpen(LobbyOpen message)
    {
        Debug.Log("ServiceMatchmaking.OnLobbyOpen");
        // The ready check handlers are swapped for the four in-lobby handlers; Callback pops these
        // later.
        ServiceClient2.LobbyOpen.Pop(typeof(ServiceMatchmaking));
        ServiceClient2.LobbyReadyCheck.Pop(typeof(ServiceMatchmaking));
        ServiceClient2.LobbyGameRunning.Push(typeof(ServiceMatchmaking), new Action<LobbyGameRunning>(this.OnLobbyGameRunning));
        ServiceClient2.LobbyGameStarting.Push(typeof(ServiceMatchmaking), new Action<LobbyGameStarting>(this.OnLobbyGameStarting));
        ServiceClient2.LobbyPlayerUpdate.Push(typeof(ServiceMatchmaking), new Action<LobbyPlayerUpdate>(this.OnLobbyPlayerUpdate));
        ServiceClient2.LobbyCharacterSelect.Push(typeof(ServiceMatchmaking), new Action<LobbyCharacterSelect>(this.OnLobbyCharacterSelect));
    }

    private void OnLobbyPlayerUpdate(LobbyPlayerUpdate message)
    {
        Debug.Log("ServiceMatchmaking.OnLobbyPlayerUpdate");
        // Both are copied into GameFound when the game runs.
        this._players = message.Players;
        this._localPlayerNumber = message.LocalPlayerNumber;
    }

    private void OnLobbyCharacterSelect(LobbyCharacterSelect message)
    {
        Debug.Log("ServiceMatchmaking.OnLobbyCharacterSelect");
        // Answers with the character saved by Begin.
        SingletonObject<ServiceClient2>.Instance.LobbySelectCharacter(this._character, true);
    }

    private void OnLobbyGameStarting(LobbyGameStarting message)
    {
        Debug.Log("ServiceMatchmaking.OnLobbyGameStarting");
    }

    private void OnLobbyGameRunning(LobbyGameRunning message)
    {
        Debug.Log("ServiceMatchmaking.OnLobbyGameRunning");
        // After delivery, Callback sets _aborted, which also ends Begin's wait loop.
        this.Callback(new GameFound
        {
            LocalPeerId = SingletonObject<ServiceClient2>.Instance.AccountId,
            RemotePeerId = message.LobbyId,
            Players = this._players,
            LobbyGameRunning = message,
            ServiceMatchmaking = this,
            ArenaIndex = message.Arena,
            LocalPlayerNumber = this._localPlayerNumber
        });
    }

    private void Callback(Result result)
    {
        // Handlers are removed before the result is delivered, so no further lobby messages reach
        // this instance; only a late ready check still does, to be declined.
        ServiceClient2.LobbyOpen.Pop(typeof(ServiceMatchmaking));
        ServiceClient2.LobbyGameRunning.Pop(typeof(ServiceMatchmaking));
        ServiceClient2.LobbyGameStarting.Pop(typeof(ServiceMatchmaking));
        ServiceClient2.LobbyPlayerUpdate.Pop(typeof(ServiceMatchmaking));
        ServiceClient2.LobbyCharacterSelect.Pop(typeof(ServiceMatchmaking));
        ServiceClient2.MatchmakingStatus.Pop(typeof(ServiceMatchmaking));
        // After a first result, _callback is null, so any later result is dropped.
        if (this._callback != null)
        {
            this._callback(result);
        }
        // Clearing the callback and setting _aborted lets a new Begin through the in-flight check
        // and makes Cancel a no-op.
        this._callback = null;
        this._aborted = true;
    }
}
