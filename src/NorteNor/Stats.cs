/*
 * Protobuf-net data contracts for match outcomes and accumulated statistics. MatchResult holds
 * both team scores and a PlayerStats array. GameStats wraps win, loss and round counts around a
 * single PlayerStats. CharacterStats pairs a character Guid with its GameStats.
 */
namespace NorteNor
{
    using fenvibex;
    using ProtoBuf;
    using System;

    [ProtoContract]
    public class MatchResult
    {
        [ProtoMember(1)]
        public int Team0Score;
        [ProtoMember(2)]
        public int Team1Score;
        [ProtoMember(3)]
        public PlayerStats[] PlayerStats;
    }

    [ProtoContract]
    public class PlayerStats
    {
        [ProtoMember(1)]
        public int Kills;
        [ProtoMember(2)]
        public int Deaths;
        /// <summary>
        /// Damage and healing totals are long while kills and deaths are int, leaving room for
        /// large sums.
        /// </summary>
        [ProtoMember(3)]
        public long DamageDone;
        [ProtoMember(4)]
        public long DamageReceived;
        [ProtoMember(5)]
        public long HealingDone;
        [ProtoMember(6)]
        public long HealingReceived;
    }

    [ProtoContract]
    public class GameStats
    {
        [ProtoMember(1)]
        public int GamesWon;
        [ProtoMember(2)]
        public int GamesLost;
        [ProtoMember(3)]
        public int RoundsWon;
        [ProtoMember(4)]
        public int RoundsLost;
        [ProtoMember(5)]
        public PlayerStats PlayerStats;
    }

    [ProtoContract]
    public class CharacterStats
    {
        [ProtoMember(1)]
        public Guid CharacterId;
        [ProtoMember(2)]
        public GameStats Stats;
    }
}
