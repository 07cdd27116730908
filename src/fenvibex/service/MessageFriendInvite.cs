/*
 * Friend request naming the other user; a client may send it, a client may receive it, and the
 * cluster may relay it.
 */
using ProtoBuf;

namespace fenvibex.service
{
    [ProtoContract]
    public class MessageFriendInvite : Message
    {
        [ProtoMember(1)]
        public string FriendUsername;

        // Override base.
        public override MessageFlags Flags
        {
            get
            {
                return MessageFlags.AllowedFromClient | MessageFlags.AllowedToClient | MessageFlags.AllowedInCluster;
            }
        }
    }
}
