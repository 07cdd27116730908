/*
 * Protobuf contracts describing one character slot in a lobby, sent as an array in
 * MessagePlayLobbyInfo.
 */
using ProtoBuf;

namespace fenvibex.service
{
    [ProtoContract]
    public enum GameCharacterReadyStates
    {
        /// <summary>
        /// Zero is the enum default, so a character whose ready state was never set reads as
        /// Unknown.
        /// </summary>
        Unknown = 0,
        NotReady = 1,
        Ready = 2
    }

    [ProtoContract]
    public class GameCharacter
    {
        [ProtoMember(1)]
        public int Number;
        [ProtoMember(2)]
        public int Team;
        [ProtoMember(3)]
        public int Specialization;
        [ProtoMember(4)]
        public bool Locked;
        [ProtoMember(5)]
        public string Name;
        [ProtoMember(6)]
        public GameCharacterReadyStates Ready;
        [ProtoMember(7)]
        public NetworkQoS NetworkQoS;
    }
}
