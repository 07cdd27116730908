/*
 * Client-only acceptance of a friend invite, naming the other user in FriendUsername.
 */
using ProtoBuf;

namespace fenvibex.service
{
    [ProtoContract]
    public class MessageFriendInviteAccept : Message
    {
        [ProtoMember(1)]
        public string FriendUsername;

        // Override base.
        public override MessageFlags Flags
        {
            get
            {
                return MessageFlags.AllowedFromClient;
            }
        }
    }

}
