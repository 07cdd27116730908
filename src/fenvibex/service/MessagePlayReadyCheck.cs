/*
 * Ready-check message linking a Group and an AccountId with a Ready answer; a client may both send
 * it and receive it.
 */
using ProtoBuf;
using System;

namespace fenvibex.service
{
    [ProtoContract]
    public class MessagePlayReadyCheck : MessagePlay
    {
        [ProtoMember(1)]
        public Guid Group;

        [ProtoMember(2)]
        public Guid AccountId;

        [ProtoMember(3)]
        public bool Ready;

        // Override base.
        public override MessageFlags Flags
        {
            get
            {
                return MessageFlags.AllowedFromClient | MessageFlags.AllowedToClient;
            }
        }
    }
}
