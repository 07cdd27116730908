/*
 * Character choice in a lobby with a Locked flag; the same type may travel from the client and
 * back to clients.
 */
using ProtoBuf;
namespace fenvibex.service
{
    [ProtoContract]
    public class MessagePlayLobbyPickCharacter : MessagePlayLobby
    {
        [ProtoMember(1)]
        public int Character;

        [ProtoMember(2)]
        public bool Locked;

        // Override base.
        public override MessageFlags Flags
        {
            get
            {
                return MessageFlags.AllowedFromClient | MessageFlags.AllowedToClient;
            }
        }
    }
}
