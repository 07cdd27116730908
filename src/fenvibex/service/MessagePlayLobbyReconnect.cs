/*
 * Reports a lobby reconnect state to a client or cluster member, along with a GameEndPoint string.
 */
using System;
using ProtoBuf;

namespace fenvibex.service
{
    public enum MessagePlayLobbyReconnectStates
    {
        /// <summary>
        /// NotAllowed is 0, so a State that was never set decodes as NotAllowed.
        /// </summary>
        NotAllowed,
        InProgress,
        Accepted
    }

    [ProtoContract]
    public class MessagePlayLobbyReconnect : MessagePlayLobby
    {
        [ProtoMember(1)]
        public MessagePlayLobbyReconnectStates State;

        [ProtoMember(2)]
        public String GameEndPoint;

        // Override base.
        public override MessageFlags Flags
        {
            get
            {
                return MessageFlags.AllowedToClient | MessageFlags.AllowedInCluster;
            }
        }
    }
}
