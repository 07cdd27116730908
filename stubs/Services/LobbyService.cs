// Stand-in for the game's lobby service (TCP, 127.0.0.1:10100: the Localhost service mode). It does the service's
// work in memory: sign-in (one account a user name), keep-alive, statistics, news and notices (read from
// Listings.json, shipped beside it), feedback (kept), friends (invites, list and status with versions), whisper,
// lobby chat and ranked 1v1 matchmaking up to LobbyGameRunning, with a Relay started for each game. Frames are those
// of fenvibex.ProtoBufUtils, bodies in the ZalmeVex model; a reply carries the request's ResponseKey. One thread
// serves every link.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;
using NorteNor;

namespace Services
{
    public class LobbyService
    {
        const int SilenceTimeout = 30000; // ms; a signed-in game sends KeepAlive every 8 s
        const int ReadyCheckSeconds = 10;
        const int CharacterSelectSeconds = 30;
        const int Rank = 1; // every account's: the game reports no results (ServiceClient2.SendPlayerStats is empty)
        const int Arena = 0;
        static readonly Stopwatch Clock = Stopwatch.StartNew();
        readonly ZalmeVex _model = new ZalmeVex();
        readonly TcpListener _listener;
        readonly NewsListing _news;
        readonly NoticeListing _notices;
        readonly Dictionary<string, LobbyAccount> _accounts = new Dictionary<string, LobbyAccount>();
        readonly List<LobbyLink> _links = new List<LobbyLink>();
        readonly List<LobbyAccount> _queue = new List<LobbyAccount>();
        readonly List<Lobby> _lobbies = new List<Lobby>();
        readonly List<Feedback> _feedback = new List<Feedback>();
        Thread _thread;
        volatile bool _running;

        public LobbyService()
        {
            string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Listings.json"));
            JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
            _news = JsonSerializer.Deserialize<NewsListing>(json, options);
            _notices = JsonSerializer.Deserialize<NoticeListing>(json, options);
            _listener = new TcpListener(IPAddress.Loopback, 10100);
        }

        public IPEndPoint EndPoint => (IPEndPoint)_listener.LocalEndpoint;

        public Feedback[] Feedback
        {
            get
            {
                lock (_feedback)
                {
                    return _feedback.ToArray();
                }
            }
        }

        public void Start()
        {
            _listener.Start();
            _running = true;
            _thread = new Thread(Loop) { IsBackground = true, Name = "LobbyService" };
            _thread.Start();
        }

        public void Stop()
        {
            _running = false;
            _thread.Join();
        }

        void Loop()
        {
            while (_running)
            {
                while (_listener.Pending())
                {
                    _links.Add(new LobbyLink(_listener.AcceptTcpClient(), _model, Clock.ElapsedMilliseconds));
                }
                foreach (LobbyLink link in _links.ToArray())
                {
                    Message message;
                    while ((message = link.Read()) != null)
                    {
                        link.LastSeen = Clock.ElapsedMilliseconds;
                        try
                        {
                            Handle(link, message);
                        }
                        catch (Exception e)
                        {
                            Console.Error.WriteLine("lobby service: " + message.GetType().Name + ": " + e.Message);
                        }
                    }
                    if (link.Closed || Clock.ElapsedMilliseconds - link.LastSeen > SilenceTimeout)
                    {
                        Drop(link);
                    }
                }
                foreach (Lobby lobby in _lobbies.ToArray())
                {
                    Tick(lobby);
                }
                Match();
                Thread.Sleep(1);
            }
            foreach (Lobby lobby in _lobbies)
            {
                lobby.Relay?.Stop();
            }
            foreach (LobbyLink link in _links)
            {
                link.Close();
            }
            _listener.Stop();
        }

        void Handle(LobbyLink link, Message message)
        {
            LobbyAccount account = link.Account;
            if (message is Authenticate)
            {
                SignIn(link, (Authenticate)message);
                return;
            }
            if (account == null)
            {
                return;
            }
            switch (message)
            {
                case StatisticsListing _:
                    Reply(link, message, new StatisticsListing { UsersOnline = _accounts.Values.Count(a => a.Link != null), UsersInQueue = _queue.Count });
                    break;
                case NewsListing _:
                    Reply(link, message, _news);
                    break;
                case NoticeListing _:
                    Reply(link, message, _notices);
                    break;
                case FeedbackSubmit submit:
                    submit.Feedback.Username = account.Name;
                    submit.Feedback.Timestamp = DateTime.UtcNow;
                    lock (_feedback)
                    {
                        _feedback.Add(submit.Feedback);
                    }
                    break;
                case FriendInvite invite:
                    Invite(account, invite);
                    break;
                case FriendListRequest request:
                    SendFriends(account, request.ListVersion != account.FriendsVersion, request.StatusVersion != account.FriendsVersion);
                    break;
                case FriendWhisper whisper:
                    LobbyAccount to;
                    if (whisper.Username != null && _accounts.TryGetValue(whisper.Username, out to))
                    {
                        to.Link?.Send(new FriendWhisper { Username = account.Name, Message = whisper.Message });
                    }
                    break;
                case MatchmakingSoloStart start:
                    Search(account, start);
                    break;
                case MatchmakingCancel _:
                    Cancel(account, message);
                    break;
                case LobbyMessage lobbyMessage:
                    if (account.Lobby != null && lobbyMessage.LobbyId == account.Lobby.Id)
                    {
                        InLobby(account, account.Lobby, lobbyMessage);
                    }
                    break;
            }
        }

        static void Reply(LobbyLink link, Message request, Message reply)
        {
            reply.ResponseKey = request.ResponseKey;
            link.Send(reply);
        }

        void SignIn(LobbyLink link, Authenticate request)
        {
            LobbyAccount account;
            string error = string.IsNullOrEmpty(request.Username) ? "A user name is needed" : null;
            if (error == null && !string.IsNullOrEmpty(request.Username_Old) && request.Username_Old != request.Username
                && _accounts.TryGetValue(request.Username_Old, out account))
            {
                if (_accounts.ContainsKey(request.Username))
                {
                    error = "The name " + request.Username + " is taken";
                }
                else
                {
                    _accounts.Remove(account.Name);
                    account.Name = request.Username;
                    _accounts.Add(account.Name, account);
                }
            }
            if (error != null)
            {
                link.Send(new Authenticate { Success = false, Password = error });
                return;
            }
            if (!_accounts.TryGetValue(request.Username, out account))
            {
                account = new LobbyAccount { Name = request.Username };
                _accounts.Add(account.Name, account);
            }
            if (account.Link != null && account.Link != link)
            {
                account.Link.Account = null; // signed in anew on another link
            }
            account.Link = link;
            link.Account = account;
            link.Send(new Authenticate { Success = true, AccountId = account.Id, Username = account.Name, Rank = Rank });
            SendFriends(account, true, true);
            SendInvites(account);
            Changed(account);
        }

        void Drop(LobbyLink link)
        {
            link.Close();
            _links.Remove(link);
            LobbyAccount account = link.Account;
            if (account == null)
            {
                return;
            }
            account.Link = null;
            _queue.Remove(account);
            Leave(account);
            Changed(account);
        }

        FriendStatus StatusOf(LobbyAccount account)
        {
            if (account.Link == null)
            {
                return FriendStatus.Offline;
            }
            if (account.Lobby != null)
            {
                return account.Lobby.Relay != null ? FriendStatus.OnlineInGame : FriendStatus.OnlineInLobby;
            }
            return _queue.Contains(account) ? FriendStatus.OnlineSearchingForGame : FriendStatus.OnlineInMenus;
        }

        // The account's friends get its new status under a new version of their lists.
        void Changed(LobbyAccount account)
        {
            foreach (LobbyAccount friend in account.Friends)
            {
                friend.FriendsVersion++;
                SendFriends(friend, false, true);
            }
        }

        void SendFriends(LobbyAccount account, bool list, bool status)
        {
            if (list)
            {
                account.Link?.Send(new FriendList { Version = account.FriendsVersion, Friends = account.Friends.Select(f => f.Name).ToArray() });
            }
            if (status)
            {
                account.Link?.Send(new FriendListStatus { Version = account.FriendsVersion, FriendsStatus = account.Friends.Select(StatusOf).ToArray() });
            }
        }

        void SendInvites(LobbyAccount account)
        {
            account.Link?.Send(new FriendListInvites { Invites = account.Invites.Select(a => new FriendListInvites.Invite { Username = a.Name }).ToArray() });
        }

        // The game sends FriendInvite{Accept=true} both to invite and to accept, and Accept=false to decline.
        void Invite(LobbyAccount account, FriendInvite invite)
        {
            LobbyAccount other;
            if (invite.Username == null || !_accounts.TryGetValue(invite.Username, out other) || other == account || account.Friends.Contains(other))
            {
                return;
            }
            if (account.Invites.Remove(other))
            {
                if (invite.Accept)
                {
                    account.Friends.Add(other);
                    other.Friends.Add(account);
                    foreach (LobbyAccount friend in new[] { account, other })
                    {
                        friend.FriendsVersion++;
                        SendFriends(friend, true, true);
                    }
                }
                SendInvites(account);
            }
            else if (invite.Accept && !other.Invites.Contains(account))
            {
                other.Invites.Add(account);
                SendInvites(other);
            }
        }

        void Search(LobbyAccount account, MatchmakingSoloStart request)
        {
            Leave(account);
            if (!_queue.Contains(account))
            {
                account.Group = Guid.NewGuid();
                account.GameVersion = request.Version;
                _queue.Add(account);
                Changed(account);
            }
            Reply(account.Link, request, new MatchmakingStatus { Status = AccountMatchmakingStatus.Searching, Group = account.Group });
        }

        void Cancel(LobbyAccount account, Message request)
        {
            if (_queue.Remove(account))
            {
                Reply(account.Link, request, new MatchmakingStatus { Status = AccountMatchmakingStatus.None, Group = account.Group });
                Changed(account);
            }
            else if (account.Lobby != null && !account.Lobby.Open)
            {
                Leave(account);
            }
        }

        // Pairs queued players of the same game version, first come first served, into a lobby's ready check.
        void Match()
        {
            for (int i = 0; i < _queue.Count; ++i)
            {
                int j = _queue.FindIndex(i + 1, a => a.GameVersion == _queue[i].GameVersion);
                if (j < 0)
                {
                    continue;
                }
                Lobby lobby = new Lobby { Accounts = new[] { _queue[i], _queue[j] }, Deadline = Clock.ElapsedMilliseconds + ReadyCheckSeconds * 1000 };
                lobby.Players = lobby.Accounts.Select((a, n) => new LobbyPlayer { Number = n, Team = n, Name = a.Name, Rank = Rank }).ToArray();
                _queue.RemoveAt(j);
                _queue.RemoveAt(i--);
                _lobbies.Add(lobby);
                foreach (LobbyAccount account in lobby.Accounts)
                {
                    account.Lobby = lobby;
                    account.Link.Send(new LobbyReadyCheck { LobbyId = lobby.Id, Timer = ReadyCheckSeconds });
                    Changed(account);
                }
            }
        }

        void InLobby(LobbyAccount account, Lobby lobby, LobbyMessage message)
        {
            LobbyPlayer player = lobby.Players[Array.IndexOf(lobby.Accounts, account)];
            switch (message)
            {
                case LobbyReadyCheck check when !lobby.Open:
                    player.Ready = check.Ready;
                    if (!check.Ready)
                    {
                        Break(lobby);
                    }
                    else if (lobby.Players.All(p => p.Ready))
                    {
                        Open(lobby);
                    }
                    break;
                case LobbyPickCharacter pick when lobby.Open && lobby.Relay == null:
                    player.Character = pick.Character;
                    player.Locked = pick.Locked;
                    SendPlayers(lobby);
                    if (lobby.Players.All(p => p.Locked))
                    {
                        Run(lobby);
                    }
                    break;
                case LobbyChatMessage chat:
                    foreach (LobbyAccount to in lobby.Accounts)
                    {
                        to.Link?.Send(new LobbyChatMessage { LobbyId = lobby.Id, Username = account.Name, Message = chat.Message, Rank = Rank });
                    }
                    break;
            }
        }

        void Open(Lobby lobby)
        {
            lobby.Open = true;
            lobby.Deadline = Clock.ElapsedMilliseconds + CharacterSelectSeconds * 1000;
            foreach (LobbyAccount account in lobby.Accounts)
            {
                account.Link?.Send(new LobbyOpen { LobbyId = lobby.Id });
            }
            SendPlayers(lobby);
            foreach (LobbyAccount account in lobby.Accounts)
            {
                account.Link?.Send(new LobbyCharacterSelect { LobbyId = lobby.Id, Timer = CharacterSelectSeconds });
            }
        }

        void SendPlayers(Lobby lobby)
        {
            for (int i = 0; i < lobby.Accounts.Length; ++i)
            {
                lobby.Accounts[i].Link?.Send(new LobbyPlayerUpdate { LobbyId = lobby.Id, Players = lobby.Players, LocalPlayerNumber = i, PlayersPerTeam = 1 });
            }
        }

        void Run(Lobby lobby)
        {
            lobby.Relay = new Relay(lobby.Id, lobby.Accounts[0].Id, lobby.Accounts[1].Id);
            foreach (LobbyAccount account in lobby.Accounts)
            {
                account.Link?.Send(new LobbyGameRunning { LobbyId = lobby.Id, PublicEndPoint = lobby.Relay.EndPoint.ToString(), Arena = Arena });
                Changed(account);
            }
        }

        // Ends the ready check or the character select at its deadline, and the lobby when its relay stops.
        void Tick(Lobby lobby)
        {
            if (lobby.Relay != null)
            {
                if (!lobby.Relay.Running)
                {
                    _lobbies.Remove(lobby);
                    foreach (LobbyAccount account in lobby.Accounts.Where(a => a.Lobby == lobby))
                    {
                        account.Lobby = null;
                        Changed(account);
                    }
                }
            }
            else if (Clock.ElapsedMilliseconds > lobby.Deadline)
            {
                if (lobby.Open)
                {
                    Run(lobby);
                }
                else
                {
                    Break(lobby);
                }
            }
        }

        // The account leaves its lobby: a running game goes on without it, any other lobby breaks up.
        void Leave(LobbyAccount account)
        {
            Lobby lobby = account.Lobby;
            if (lobby == null)
            {
                return;
            }
            if (lobby.Relay != null)
            {
                account.Lobby = null;
                return;
            }
            lobby.Players[Array.IndexOf(lobby.Accounts, account)].Ready = false;
            Break(lobby);
        }

        // A lobby that ends before its game: the players who said ready in its ready check search on, the others
        // are told their search ended.
        void Break(Lobby lobby)
        {
            _lobbies.Remove(lobby);
            for (int i = 0; i < lobby.Accounts.Length; ++i)
            {
                LobbyAccount account = lobby.Accounts[i];
                account.Lobby = null;
                if (!lobby.Open && lobby.Players[i].Ready && account.Link != null)
                {
                    _queue.Add(account);
                }
                else
                {
                    account.Link?.Send(new MatchmakingStatus { Status = AccountMatchmakingStatus.None, Group = account.Group });
                }
                Changed(account);
            }
        }
    }
}
