/*
 * Tells a client or a cluster member which node endpoint it has been given, as a plain string.
 */
using ProtoBuf;

namespace fenvibex.service
{
    [ProtoContract]
    public class MessageNodeAssigned : Message
    {
        [ProtoMember(1)]
        public string NodeEndPoint;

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
