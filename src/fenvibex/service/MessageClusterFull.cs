/*
 * Payload-free notice whose subtype tag alone carries meaning; flags allow it to clients and
 * between cluster members.
 */
using ProtoBuf;

namespace fenvibex.service
{
    [ProtoContract]
    public class MessageClusterFull : Message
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
