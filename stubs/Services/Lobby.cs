// A ranked 1v1 lobby of the lobby service stand-in (LobbyService.cs): ready check, character select, then the
// game on its own Relay.
using System;
using NorteNor;

namespace Services
{
    public class Lobby
    {
        public readonly Guid Id = Guid.NewGuid();

        public LobbyAccount[] Accounts;

        // Player i is Accounts[i]: number, name, rank, ready, pick.
        public LobbyPlayer[] Players;

        // Past the ready check: LobbyOpen sent and characters being picked.
        public bool Open;

        // Set once the game runs.
        public Relay Relay;

        // Clock time (ms) when the ready check or the character select ends.
        public long Deadline;
    }
}
