/*
 * Abstract base for every lobby message, adding LobbyId so each subtype names its lobby. The
 * ProtoInclude tag number identifies a subtype on the wire, not the order in which the attributes
 * are listed.
 */
using ProtoBuf;
using System;

namespace fenvibex.service
{
    [ProtoContract]
    [ProtoInclude(15100, typeof(MessagePlayLobbyPending))]
    [ProtoInclude(15200, typeof(MessagePlayLobbyOpen))]
    [ProtoInclude(15500, typeof(MessagePlayLobbyInfo))]
    [ProtoInclude(15300, typeof(MessagePlayLobbyPick))]
    [ProtoInclude(15400, typeof(MessagePlayLobbyPickCharacter))]
    [ProtoInclude(15600, typeof(MessagePlayLobbyStarting))]
    [ProtoInclude(15700, typeof(MessagePlayLobbyGameServer))]
    [ProtoInclude(15800, typeof(MessagePlayLobbyClose))]
    [ProtoInclude(15900, typeof(MessagePlayLobbyReconnect))]
    [ProtoInclude(16000, typeof(MessagePlayLobbyPlayerStats))]
    [ProtoInclude(16100, typeof(MessagePlayLobbyChat))]
    public abstract class MessagePlayLobby : MessagePlay
    {
        /// <summary>
        /// A const is compiled into each caller, so client and server must be rebuilt together for
        /// them to agree on these values.
        /// </summary>
        public const int PLAY_TIMEOUT_READYCHECK = 10;
        public const int PLAY_TIMEOUT_LOBBYOPEN = 30;

        [ProtoMember(1)]
        public Guid LobbyId;
    }
}
