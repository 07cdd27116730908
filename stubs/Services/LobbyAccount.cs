// An account of the lobby service stand-in (LobbyService.cs): one a user name, kept while the service runs.
using System;
using System.Collections.Generic;

namespace Services
{
    public class LobbyAccount
    {
        public readonly Guid Id = Guid.NewGuid();

        public string Name;

        // The link it is signed in on; null while signed out.
        public LobbyLink Link;

        public readonly List<LobbyAccount> Friends = new List<LobbyAccount>();

        // The accounts that asked to be its friends and have no answer yet.
        public readonly List<LobbyAccount> Invites = new List<LobbyAccount>();

        // The version its friend list and their statuses were last sent with.
        public long FriendsVersion;

        // The current search: its group and the game version it asked with.
        public Guid Group;

        public string GameVersion;

        public Lobby Lobby;
    }
}
