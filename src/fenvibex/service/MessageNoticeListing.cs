/*
 * Notice listing that a client may send and receive; Notices holds the entries, each of which may
 * be marked Hidden.
 */
using ProtoBuf;

namespace fenvibex.service
{
    [ProtoContract]
    public class MessageNoticeListing : Message
    {
        [ProtoMember(1)]
        public Notice[] Notices;

        // Override base.
        public override MessageFlags Flags
        {
            get
            {
                return MessageFlags.AllowedFromClient | MessageFlags.AllowedToClient;
            }
        }
    }
}
