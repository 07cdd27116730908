using ProtoBuf;

namespace fenvibex.service
{
    /// <summary>
    /// SEND_RATE is a const, so it is never serialized and both ends must be built with the same
    /// value.
    /// </summary>
    [ProtoContract]
    public class MessageKeepAlive : Message
    {
        // Define how often this message should be sent (by the client).
        public const int SEND_RATE = 5;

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
