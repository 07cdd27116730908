/*
 * Payload-free client request to cancel play; only the subtype tag matters.
 */
using ProtoBuf;

namespace fenvibex.service
{
    [ProtoContract]
    public class MessagePlayCancel : MessagePlay
    {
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
