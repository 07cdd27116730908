/*
 * Client upload carrying one LogEntry in Entries; its flags allow it only from the client.
 */
using ProtoBuf;

namespace fenvibex.service
{
    [ProtoContract]
    public class MessageSubmitLog : Message
    {
        [ProtoMember(1)]
        public LogEntry Entries;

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
