/*
 * Client login request carrying a username and password.
 */
using ProtoBuf;

namespace fenvibex.service
{
    [ProtoContract]
    public class MessageAuthenticate : Message
    {
        [ProtoMember(1)]
        public string Username;
        [ProtoMember(2)]
        public string Password;

        // Override base.
        public override MessageFlags Flags
        {
            get
            {
                // These flags equal 0x03, so HasFlag(AllowedWithoutAuthentication) is true and
                // HasFlag(AllowedToClient) is false.
                return MessageFlags.AllowedFromClient | MessageFlags.AllowedWithoutAuthentication;
            }
        }
    }
}
