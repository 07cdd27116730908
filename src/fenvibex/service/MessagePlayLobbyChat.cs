/*
 * Chat line inside a lobby, with the sender name, the text, and whether it came from a user or the
 * server.
 */
using ProtoBuf;
namespace fenvibex.service
{
    public enum MessagePlayLobbyChatSources
    {
        /// <summary>
        /// User is 0, the default Source when the field is unset.
        /// </summary>
        User,
        Server
    }

    [ProtoContract]
    public class MessagePlayLobbyChat : MessagePlayLobby
    {
        [ProtoMember(1)]
        public string Username;

        [ProtoMember(2)]
        public string Message;

        [ProtoMember(3)]
        public MessagePlayLobbyChatSources Source;

        public override MessageFlags Flags
        {
            get
            {
                return MessageFlags.AllowedToClient | MessageFlags.AllowedFromClient | MessageFlags.AllowedInCluster;
            }
        }
    }
}
