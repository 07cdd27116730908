/*
 * Gives the game server endpoint for a lobby. Tag 2 here is scoped to this subtype, so it cannot
 * clash with LobbyId's tag 1.
 */
using ProtoBuf;
namespace fenvibex.service
{
    [ProtoContract]
    public class MessagePlayLobbyGameServer : MessagePlayLobby
    {
        [ProtoMember(2)]
        public string EndPoint;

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
