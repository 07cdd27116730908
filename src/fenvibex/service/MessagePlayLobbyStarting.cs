/*
 * Lobby starting event carrying an integer Duration; it travels to clients and within the cluster.
 */
using ProtoBuf;
namespace fenvibex.service
{
    [ProtoContract]
    public class MessagePlayLobbyStarting : MessagePlayLobby
    {
        [ProtoMember(1)]
        public int Duration;

        public override MessageFlags Flags
        {
            get
            {
                return MessageFlags.AllowedToClient | MessageFlags.AllowedInCluster;
            }
        }
    }
}
