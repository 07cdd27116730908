/*
 * Client request for a node, carrying a RequestToken string; its flags permit it only from the
 * client.
 */
using ProtoBuf;

namespace fenvibex.service
{
    [ProtoContract]
    public class MessageRequestNode : Message
    {
        [ProtoMember(1)]
        public string RequestToken;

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
