/*
 * Client upload wrapping one Feedback record; its flags allow it only from the client.
 */
using ProtoBuf;

namespace fenvibex.service
{
    [ProtoContract]
    public class MessageSubmitFeedback : Message
    {
        [ProtoMember(1)]
        public Feedback Feedback;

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
