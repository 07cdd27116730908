/*
 * Payload-free lobby event; its subtype tag and the inherited LobbyId are its entire content.
 */
using ProtoBuf;
namespace fenvibex.service
{
    [ProtoContract]
    public class MessagePlayLobbyOpen : MessagePlayLobby
    {
        // Override base.
        public override MessageFlags Flags
        {
            get
            {
                return MessageFlags.AllowedToClient | MessageFlags.AllowedInCluster;
            }
        }
    }
}
