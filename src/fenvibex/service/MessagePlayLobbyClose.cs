/*
 * Tells clients and cluster members that a lobby has closed, and gives a free-text Reason.
 */
using ProtoBuf;

namespace fenvibex.service
{
    [ProtoContract]
    public class MessagePlayLobbyClose : MessagePlayLobby
    {
        [ProtoMember(1)]
        public string Reason;

        // Define flags.
        public override MessageFlags Flags
        {
            get
            {
                return MessageFlags.AllowedToClient | MessageFlags.AllowedInCluster;
            }
        }
    }
}
