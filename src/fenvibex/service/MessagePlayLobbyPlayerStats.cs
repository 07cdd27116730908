/*
 * End-of-round statistics for one player in a lobby, flowing both from and to clients.
 */
using ProtoBuf;
namespace fenvibex.service
{
    [ProtoContract]
    public class MessagePlayLobbyPlayerStats : MessagePlayLobby
    {
        /// <summary>
        /// Tags 1 to 12 identify these fields on the wire; renumbering any of them breaks decoding
        /// of previously encoded data.
        /// </summary>
        [ProtoMember(1)]
        public int RoundTimeSeconds;
        [ProtoMember(2)]
        public int WinningTeam;
        [ProtoMember(3)]
        public int PlayerTeam;
        [ProtoMember(4)]
        public int Character;
        [ProtoMember(5)]
        public int DamageDone;
        [ProtoMember(6)]
        public int DamageReceived;
        [ProtoMember(7)]
        public int HealingDone;
        [ProtoMember(8)]
        public int HealingReceived;
        [ProtoMember(9)]
        public int CapturesPerformed;
        /// <summary>
        /// CharacterName sits at tag 10 among integer tags; the tag, not the order of fields in the
        /// class, decides where it is placed when serialized.
        /// </summary>
        [ProtoMember(10)]
        public string CharacterName;
        [ProtoMember(11)]
        public int Kills;
        [ProtoMember(12)]
        public int Deaths;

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
