/*
 * Client request to start play, giving GameSize and a Casual flag; its flags allow it only from
 * the client.
 */
using ProtoBuf;

namespace fenvibex.service
{
    [ProtoContract]
    public class MessagePlayBegin : MessagePlay
    {
        [ProtoMember(1)]
        public int GameSize;
        [ProtoMember(2)]
        public bool Casual;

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
