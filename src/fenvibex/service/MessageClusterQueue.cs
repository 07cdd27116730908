/*
 * Payload-free message whose subtype tag is the whole signal; flags permit it to clients and
 * within the cluster.
 */
using ProtoBuf;

namespace fenvibex.service
{
    [ProtoContract]
    public class MessageClusterQueue : Message
    {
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
