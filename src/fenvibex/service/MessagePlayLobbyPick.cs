/*
 * Lobby pick event carrying an integer Duration; its flags allow it to clients and within the
 * cluster.
 */
using ProtoBuf;
namespace fenvibex.service
{
    [ProtoContract]
    public class MessagePlayLobbyPick : MessagePlayLobby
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
