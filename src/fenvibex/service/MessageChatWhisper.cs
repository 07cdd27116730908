/*
 * Private chat line naming a user and carrying text; its flags permit it from clients, to clients
 * and inside the cluster.
 */
using ProtoBuf;

namespace fenvibex.service
{
    [ProtoContract]
    public class MessageChatWhisper : Message
    {
        [ProtoMember(1)]
        public string Username;

        [ProtoMember(2)]
        public string Message;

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
