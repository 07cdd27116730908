/*
 * Describes a lobby roster to a client: which character number is the local player, how many
 * players each team has, and the full character list.
 */
using ProtoBuf;
namespace fenvibex.service
{
    [ProtoContract]
    public class MessagePlayLobbyInfo : MessagePlayLobby
    {
        [ProtoMember(1)]
        public int LocalPlayerCharacterNumber;

        [ProtoMember(2)]
        public int PlayersPerTeam;

        [ProtoMember(3)]
        public GameCharacter[] Characters;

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
