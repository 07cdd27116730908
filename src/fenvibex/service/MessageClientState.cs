/*
 * Server-to-client snapshot of the client's main state, play state and lobby Guid.
 */
using ProtoBuf;
using System;

namespace fenvibex.service
{
    [ProtoContract]
    public class MessageClientState : Message
    {
        [ProtoMember(1)]
        public ClientMainState Main;

        [ProtoMember(2)]
        public ClientPlayState Play;

        /// <summary>
        /// If left unset, this field carries Guid.Empty.
        /// </summary>
        [ProtoMember(3)]
        public Guid Lobby;

        // Override base.
        public override MessageFlags Flags
        {
            get
            {
                return MessageFlags.AllowedToClient;
            }
        }
    }
}
