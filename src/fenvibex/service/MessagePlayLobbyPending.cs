/*
 * Lobby event with no fields of its own beyond LobbyId, allowed to clients and within the cluster.
 */
using ProtoBuf;
namespace fenvibex.service
{
    [ProtoContract]
    public class MessagePlayLobbyPending : MessagePlayLobby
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
