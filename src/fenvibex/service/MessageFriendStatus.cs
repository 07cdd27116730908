/*
 * Pushes one friend's OnlineStatus to a client or across the cluster; its flags do not allow
 * clients to send it.
 */
using ProtoBuf;

namespace fenvibex.service
{
    [ProtoContract]
    public class MessageFriendStatus : Message
    {
        [ProtoMember(1)]
        public string FriendUsername;

        /// <summary>
        /// Offline is value 0, the default if Status is unset.
        /// </summary>
        [ProtoMember(2)]
        public OnlineStatus Status;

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
