/*
 * Server-to-client message with no payload; its flags allow it only toward the client.
 */
using ProtoBuf;

namespace fenvibex.service
{
    [ProtoContract]
    public class MessageAuthenticated : Message
    {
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
