/*
 * Defines the protobuf-net message contracts as one polymorphic tree rooted at the abstract
 * Message, which gives every message a ResponseKey and a Rank. Serializing a concrete message
 * writes the ProtoInclude tag of each layer it passes through. Deserializing as Message reads
 * those tags back to build the right class, passing through the abstract ChatMessage or
 * LobbyMessage layer where one exists. Plain payload classes (Feedback, LobbyPlayer, News, Notice,
 * FriendListInvites.Invite) and the enums travel inside messages without being Message subtypes.
 * Most messages override ToString to build log-style text from the full type name plus selected
 * fields.
 */
namespace NorteNor
{
    using fenvibex;
    using ProtoBuf;
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Payload carried as field 1 of FeedbackSubmit; it is not a Message subtype, so it has no
    /// ResponseKey or Rank of its own.
    /// </summary>
    [Serializable, ProtoContract]
    public class Feedback
    {
        [ProtoMember(1)]
        public string Username;
        [ProtoMember(2)]
        public string Category;
        [ProtoMember(3)]
        public string Header;
        [ProtoMember(4)]
        public string Message;
        [ProtoMember(5)]
        public DateTime Timestamp;
    }

    /// <summary>
    /// One entry of LobbyPlayerUpdate.Players. Field numbers, not declaration order, fix the wire
    /// layout: Number is field 1 and Team is field 2, though Team is declared first.
    /// </summary>
    [Serializable, ProtoContract]
    public class LobbyPlayer
    {
        /// <summary>
        /// ProtoIgnore keeps Ready off the protobuf wire, so a player deserialized into a new
        /// object has Ready false; [Serializable] runtime serialization still includes it.
        /// </summary>
        [ProtoIgnore]
        public bool Ready;
        [ProtoMember(2)]
        public int Team;
        [ProtoMember(1)]
        public int Number;
        [ProtoMember(3)]
        public int Character;
        [ProtoMember(4)]
        public bool Locked;
        [ProtoMember(5)]
        public string Name;
        [ProtoMember(6)]
        public NetworkQoS NetworkQoS;
        [ProtoMember(7)]
        public int Rank;

        /// <summary>
        /// MemberwiseClone makes a shallow copy; every field is a value type or an immutable
        /// string, so changing a field on the copy does not alter the original.
        /// </summary>
        public LobbyPlayer Clone()
        {
            return ((LobbyPlayer) base.MemberwiseClone());
        }
    }
    
    /// <summary>
    /// Each ProtoInclude tag marks the concrete subtype in the encoded stream, and protobuf-net
    /// reads it back to pick the class; for example, tag 200 builds a KeepAlive. Tags must stay
    /// unique and must not reuse the base fields 1 and 2. Renumbering one breaks compatibility with
    /// peers that use the old numbers. Lobby and chat types are reached through two tags, such as
    /// 5000 then 5500 for LobbyOpen.
    /// </summary>
    [Serializable, ProtoContract, ProtoInclude(100, typeof(Dialog)), ProtoInclude(200, typeof(KeepAlive)), ProtoInclude(300, typeof(Authenticate)), ProtoInclude(400, typeof(NewsListing)), ProtoInclude(500, typeof(NoticeListing)), ProtoInclude(600, typeof(FeedbackSubmit)), ProtoInclude(700, typeof(StatisticsListing)), ProtoInclude(800, typeof(FrameDump)), ProtoInclude(900, typeof(Logout)), ProtoInclude(2100, typeof(FriendList)), ProtoInclude(2200, typeof(FriendListStatus)), ProtoInclude(2300, typeof(FriendListInvites)), ProtoInclude(2400, typeof(FriendListRequest)), ProtoInclude(2500, typeof(FriendWhisper)), ProtoInclude(2600, typeof(FriendInvite)), ProtoInclude(3400, typeof(MatchmakingSoloStart)), ProtoInclude(3500, typeof(MatchmakingCancel)), ProtoInclude(3600, typeof(MatchmakingStatus)), ProtoInclude(3700, typeof(MatchmakingReconnectBegin)), ProtoInclude(3800, typeof(MatchmakingReconnectEnd)), ProtoInclude(3900, typeof(MatchmakingGroupCreate)), ProtoInclude(4000, typeof(MatchmakingGroupJoin)), ProtoInclude(4100, typeof(MatchmakingGroupLeave)), ProtoInclude(4200, typeof(MatchmakingGroupStart)), ProtoInclude(4300, typeof(MatchmakingGroupInvite)), ProtoInclude(4400, typeof(MatchmakingGroupUpdate)), ProtoInclude(5000, typeof(LobbyMessage)), ProtoInclude(8000, typeof(ChatMessage))]
    public abstract class Message
    {
        /// <summary>
        /// Const fields are not instance data, so neither constant is serialized; their values are
        /// compiled into any code that references them.
        /// </summary>
        public const string STREAM_NAMESPACE = "GameClientMessage";
        public const string STREAM_PROVIDER = "SMSProvider";
        /// <summary>
        /// Fields 1 and 2 belong only to the base layer. Subclasses that number their own fields
        /// from 1 do not clash, because protobuf-net writes each subtype's fields in a separate
        /// nested message.
        /// </summary>
        [ProtoMember(1)]
        public int ResponseKey;
        [ProtoMember(2)]
        public int Rank;
    }

    [Serializable, ProtoContract]
    public class Authenticate : Message
    {
        [ProtoMember(1)]
        public string Username;
        [ProtoMember(5)]
        public string Username_Old;
        [ProtoMember(2)]
        public string Password;
        [ProtoMember(3)]
        public bool Success;
        [ProtoMember(4)]
        public Guid AccountId;
        [ProtoMember(6)]
        public int DeviceType;

        public override string ToString()
        {
            if (this.Username != null)
            {
                // The password appears only as asterisks of the same length, e.g. "abc" prints
                // "***". base.ToString() is object.ToString(), giving the full type name such as
                // NorteNor.Authenticate.
                return (base.ToString() + string.Format(": Username={0}, Password={1}", this.Username, new string('*', this.Password.Length)));
            }
            // Reached only when Username is null; it prints AccountId and Success instead of the
            // credentials.
            return (base.ToString() + string.Format(": AccountId={0}, Success={1}", this.AccountId, this.Success));
        }
    }

    /// <summary>
    /// Middle layer between Message (tag 8000) and the three chat types (8100–8300), so a
    /// ChatMessageUser is encoded as Message, then ChatMessage, then ChatMessageUser layers.
    /// </summary>
    [ProtoContract, ProtoInclude(8100, typeof(ChatMessageUser)), ProtoInclude(8200, typeof(ChatMessageJoin)), ProtoInclude(8300, typeof(ChatMessageLeave))]
    public abstract class ChatMessage : Message
    {
        /// <summary>
        /// `new` hides the inherited constants with identical values, so
        /// ChatMessage.STREAM_NAMESPACE and Message.STREAM_NAMESPACE resolve to the same string.
        /// </summary>
        public new const string STREAM_NAMESPACE = "GameClientMessage";
        public new const string STREAM_PROVIDER = "SMSProvider";
        /// <summary>
        /// Channel and MemberCount are fields 1 and 2 of the ChatMessage layer and are shared by
        /// all three chat subtypes.
        /// </summary>
        [ProtoMember(1)]
        public string Channel;
        [ProtoMember(2)]
        public int MemberCount;
    }

    [ProtoContract]
    public class ChatMessageJoin : ChatMessage
    {
        public override string ToString()
        {
            return (base.ToString() + string.Format(": Channel={0}", base.Channel));
        }
    }

    [ProtoContract]
    public class ChatMessageLeave : ChatMessage
    {
        public override string ToString()
        {
            return (base.ToString() + string.Format(": Channel={0}", base.Channel));
        }
    }

    [ProtoContract]
    public class ChatMessageUser : ChatMessage
    {
        [ProtoMember(1)]
        public string Username;
        [ProtoMember(2)]
        public string Message;
        /// <summary>
        /// This Rank hides Message.Rank; the two are separate fields (field 3 here, field 2 of the
        /// base layer). Code holding a Message or ChatMessage reference reads the base value, while
        /// ToString below prints this one.
        /// </summary>
        [ProtoMember(3)]
        public new int Rank;

        public override string ToString()
        {
            return (base.ToString() + string.Format(": Channel={0} Username={1} Rank={2} Message={3}", new object[] { base.Channel, this.Username, this.Rank, this.Message }));
        }
    }

    [Serializable, ProtoContract]
    public class FrameDump : Message
    {
        [ProtoMember(1)]
        public Guid Game;
        [ProtoMember(2)]
        public int Frame;
        [ProtoMember(3)]
        public int FrameError;
        /// <summary>
        /// The byte array is written as a single length-delimited protobuf bytes field.
        /// </summary>
        [ProtoMember(4)]
        public byte[] Data;
        [ProtoMember(5)]
        public string Username;
    }

    [Serializable, ProtoContract]
    public class Dialog : Message
    {
        [ProtoMember(1)]
        public string Message;
        [ProtoMember(2)]
        public DialogModes Mode;

        /// <summary>
        /// message is a composite format string, so CustomError("Lobby {0} is full", 3) yields
        /// "Lobby 3 is full". Literal braces in message must be doubled, or string.Format throws
        /// FormatException.
        /// </summary>
        public static Dialog CustomError(string message, params object[] args)
        {
            return new Dialog { 
                Mode = DialogModes.Error, 
                Message = string.Format(message, args) 
            };
        }

        /// <summary>
        /// The "D" format writes the Guid as 32 hex digits in hyphenated 8-4-4-4-12 groups after
        /// the fixed prefix.
        /// </summary>
        public static Dialog ServiceError(Guid id)
        {
            return new Dialog { 
                Mode = DialogModes.Error, 
                Message = string.Format("Internal Service Error: {0}", id.ToString("D")) 
            };
        }

        public override string ToString()
        {
            return (base.ToString() + string.Format(": Mode={0}, Message={1}", this.Mode, this.Message));
        }
    }

    [Serializable, ProtoContract]
    public class FeedbackSubmit : Message
    {
        [ProtoMember(1)]
        public Feedback Feedback;
    }

    [Serializable, ProtoContract]
    public class FriendInvite : Message
    {
        [ProtoMember(1)]
        public string Username;
        [ProtoMember(2)]
        public bool Accept;

        public override string ToString()
        {
            return (base.ToString() + string.Format(": Username={0}, Accept={1}", this.Username, this.Accept));
        }
    }

    [Serializable, ProtoContract]
    public class FriendList : Message
    {
        [ProtoMember(1)]
        public long Version;
        /// <summary>
        /// OverwriteList tells protobuf-net to replace the array, rather than append to it, when
        /// deserializing into an object that already holds one.
        /// </summary>
        [ProtoMember(2, OverwriteList=true)]
        public string[] Friends;

        public override string ToString()
        {
            // Prints only the number of friends obtained through LinqUtils.CountSafe, not the
            // names themselves.
            return (base.ToString() + string.Format(": Version={0}, Friends={1}", this.Version, LinqUtils.CountSafe<string>(this.Friends)));
        }
    }

    [Serializable, ProtoContract]
    public class FriendListInvites : Message
    {
        /// <summary>
        /// Also uses OverwriteList; each element is the nested Invite class below, encoded as its
        /// own sub-message.
        /// </summary>
        [ProtoMember(1, OverwriteList=true)]
        public Invite[] Invites;

        public override string ToString()
        {
            return (base.ToString() + string.Format(": Invites={0}", LinqUtils.CountSafe<Invite>(this.Invites)));
        }

        [Serializable, ProtoContract]
        public class Invite
        {
            [ProtoMember(1)]
            public string Username;
            [ProtoMember(2)]
            public bool Accepted;
        }
    }

    [Serializable, ProtoContract]
    public class FriendListRequest : Message
    {
        [ProtoMember(1)]
        public long ListVersion;
        [ProtoMember(2)]
        public long StatusVersion;

        public override string ToString()
        {
            return (base.ToString() + string.Format(": ListVersion={0}, StatusVersion={1}", this.ListVersion, this.StatusVersion));
        }
    }

    [Serializable, ProtoContract]
    public class FriendListStatus : Message
    {
        [ProtoMember(1)]
        public long Version;
        /// <summary>
        /// FriendStatus is an enum, so each array element is encoded as its integer value; with
        /// OverwriteList a merge replaces the whole array.
        /// </summary>
        [ProtoMember(2, OverwriteList=true)]
        public FriendStatus[] FriendsStatus;

        public override string ToString()
        {
            return (base.ToString() + string.Format(": Version={0}, FriendsStatus={1}", this.Version, LinqUtils.CountSafe<FriendStatus>(this.FriendsStatus)));
        }
    }

    [Serializable, ProtoContract]
    public class FriendWhisper : Message
    {
        [ProtoMember(1)]
        public string Username;
        [ProtoMember(2)]
        public string Message;

        public override string ToString()
        {
            return (base.ToString() + string.Format(": Username={0}, Message={1}", this.Username, this.Message));
        }
    }

    [Serializable, ProtoContract]
    public class KeepAlive : Message
    {
    }

    /// <summary>
    /// Second-level layer under tag 5000; all ten concrete lobby messages inherit LobbyId as field
    /// 1 of this layer, alongside their own fields.
    /// </summary>
    [Serializable, ProtoContract, ProtoInclude(5100, typeof(LobbyError)), ProtoInclude(5200, typeof(LobbyChatMessage)), ProtoInclude(5300, typeof(LobbyPickCharacter)), ProtoInclude(5400, typeof(LobbyPlayerUpdate)), ProtoInclude(5500, typeof(LobbyOpen)), ProtoInclude(5600, typeof(LobbyCharacterSelect)), ProtoInclude(5700, typeof(LobbyGameStarting)), ProtoInclude(5800, typeof(LobbyGameRunning)), ProtoInclude(5900, typeof(LobbyReadyCheck)), ProtoInclude(6000, typeof(LobbyGameDone))]
    public abstract class LobbyMessage : Message
    {
        [ProtoMember(1)]
        public Guid LobbyId;
    }

    [Serializable, ProtoContract]
    public class LobbyCharacterSelect : LobbyMessage
    {
        [ProtoMember(1)]
        public int Timer;

        public override string ToString()
        {
            return (base.ToString() + string.Format(": LobbyId={0}, Timer={1}", base.LobbyId, this.Timer));
        }
    }

    [Serializable, ProtoContract]
    public class LobbyChatMessage : LobbyMessage
    {
        [ProtoMember(1)]
        public string Username;
        [ProtoMember(2)]
        public string Message;
        /// <summary>
        /// Same hiding as ChatMessageUser.Rank: field 3 here is independent of the base
        /// Message.Rank, which is field 2.
        /// </summary>
        [ProtoMember(3)]
        public new int Rank;

        public override string ToString()
        {
            return (base.ToString() + string.Format(": LobbyId={0}, Username={1}, Rank={2}, Message={3}", new object[] { base.LobbyId, this.Username, this.Rank, this.Message }));
        }
    }

    [Serializable, ProtoContract]
    public class LobbyError : LobbyMessage
    {
        [ProtoMember(1)]
        public string Message;

        public override string ToString()
        {
            return (base.ToString() + string.Format(": LobbyId={0}, Message={1}", base.LobbyId, this.Message));
        }
    }

    [Serializable, ProtoContract]
    public class LobbyGameResult
    {
    }

    [Serializable, ProtoContract]
    public class LobbyGameDone : LobbyMessage
    {
        [ProtoMember(1)]
        public int Team0Score;
        [ProtoMember(2)]
        public int Team1Score;
    }

    [Serializable, ProtoContract]
    public class LobbyGameRunning : LobbyMessage
    {
        [ProtoMember(1)]
        public string PublicEndPoint;
        [ProtoMember(2)]
        public int Arena;

        public override string ToString()
        {
            return (base.ToString() + string.Format(": LobbyId={0}, PublicEndPoint={1}", base.LobbyId, this.PublicEndPoint));
        }
    }

    [Serializable, ProtoContract]
    public class LobbyGameStarting : LobbyMessage
    {
        [ProtoMember(1)]
        public int Timer;

        public override string ToString()
        {
            return (base.ToString() + string.Format(": LobbyId={0}, Timer={1}", base.LobbyId, this.Timer));
        }
    }

    [Serializable, ProtoContract]
    public class LobbyOpen : LobbyMessage
    {
        public override string ToString()
        {
            return (base.ToString() + string.Format(": LobbyId={0}", base.LobbyId));
        }
    }

    [Serializable, ProtoContract]
    public class LobbyPickCharacter : LobbyMessage
    {
        [ProtoMember(1)]
        public int Character;
        [ProtoMember(2)]
        public bool Locked;

        public override string ToString()
        {
            return (base.ToString() + string.Format(": LobbyId={0}, Character={1}, Locked={2}", base.LobbyId, this.Character, this.Locked));
        }
    }

    [Serializable, ProtoContract]
    public class LobbyPlayerUpdate : LobbyMessage
    {
        [ProtoMember(1)]
        public LobbyPlayer[] Players;
        [ProtoMember(2)]
        public int LocalPlayerNumber;
        [ProtoMember(3)]
        public int PlayersPerTeam;

        public override string ToString()
        {
            // Reports only the number of players, not their contents.
            return (base.ToString() + string.Format(": LobbyId={0}, Players={1}, LocalPlayerNumber={2}, PlayersPerTeam={3}", new object[] { base.LobbyId, LinqUtils.CountSafe<LobbyPlayer>(this.Players), this.LocalPlayerNumber, this.PlayersPerTeam }));
        }
    }

    [Serializable, ProtoContract]
    public class LobbyReadyCheck : LobbyMessage
    {
        /// <summary>
        /// Unlike LobbyPlayer.Ready, this Ready is a serialized protobuf member.
        /// </summary>
        [ProtoMember(1)]
        public bool Ready;
        [ProtoMember(2)]
        public int Timer;

        public override string ToString()
        {
            return (base.ToString() + string.Format(": LobbyId={0}, Ready={1}, Timer={2}", new object[] { base.LobbyId, this.Ready, this.Timer }));
        }
    }

    [ProtoContract]
    public class Logout : Message
    {
    }

    [Serializable, ProtoContract]
    public class MatchmakingCancel : Message
    {
        [ProtoMember(1)]
        public Guid Group;
    }

    [Serializable, ProtoContract]
    public class MatchmakingSoloStart : Message
    {
        [ProtoMember(1)]
        public int Size;
        [ProtoMember(2)]
        public bool Ranked;
        [ProtoMember(3)]
        public string Username;
        [ProtoMember(4)]
        public int MatchmakingRating;
        [ProtoMember(5)]
        public string Region;
        [ProtoMember(6)]
        public string Version;
        /// <summary>
        /// Region and Version are not included in the text.
        /// </summary>
        public override string ToString()
        {
            return (base.ToString() + string.Format(": Size={0}, Ranked={1}, Username={2}, MatchmakingRating={3}", new object[] { this.Size, this.Ranked, this.Username, this.MatchmakingRating }));
        }
    }

    [Serializable, ProtoContract]
    public class MatchmakingGroupCreate : Message
    {
        [ProtoMember(1)]
        public string Username;
        [ProtoMember(2)]
        public bool Custom;
        /// <summary>
        /// Returns only the type name; Username and Custom are not shown.
        /// </summary>
        public override string ToString()
        {
            return base.ToString();
        }
    }

    [Serializable, ProtoContract]
    public class MatchmakingGroupInvite : Message
    {
        [ProtoMember(1)]
        public Guid Group;
        [ProtoMember(2)]
        public string Username;
        public override string ToString()
        {
            return (base.ToString() + string.Format(": Group={0}, Username={1}", this.Group, this.Username));
        }
    }

    [Serializable, ProtoContract]
    public class MatchmakingGroupJoin : Message
    {
        [ProtoMember(1)]
        public Guid Group;
        [ProtoMember(2)]
        public string Username;
        public override string ToString()
        {
            return (base.ToString() + string.Format(": Group={0}, Username={1}", this.Group, this.Username));
        }
    }

    [Serializable, ProtoContract]
    public class MatchmakingGroupLeave : Message
    {
    }

    [Serializable, ProtoContract]
    public class MatchmakingGroupStart : Message
    {
        [ProtoMember(1)]
        public bool Ranked;
        [ProtoMember(2)]
        public int Size;
        public override string ToString()
        {
            return (base.ToString() + string.Format(": Ranked={0}, Size={1}", this.Ranked, this.Size));
        }
    }

    [Serializable, ProtoContract]
    public class MatchmakingGroupUpdate : Message
    {
        [ProtoMember(1)]
        public string[] Members;
        public override string ToString()
        {
            return (base.ToString() + string.Format(": Members={0}", LinqUtils.CountSafe<string>(this.Members)));
        }
    }

    [Serializable, ProtoContract]
    public class MatchmakingReconnectBegin : Message
    {
        [ProtoMember(1)]
        public int Timer;

        public override string ToString()
        {
            return (base.ToString() + string.Format(": Timer={0}", this.Timer));
        }
    }

    [Serializable, ProtoContract]
    public class MatchmakingReconnectEnd : Message
    {
        [ProtoMember(1)]
        public bool Allowed;
        [ProtoMember(2)]
        public string GameServerEndPoint;
        [ProtoMember(3)]
        public Guid LobbyId;
        public override string ToString()
        {
            return (base.ToString() + string.Format(": Allowed={0}, GameServerEndPoint={1}, LobbyId={2}", new object[] { this.Allowed, this.GameServerEndPoint, this.LobbyId }));
        }
    }

    [Serializable, ProtoContract]
    public class MatchmakingStatus : Message
    {
        /// <summary>
        /// AccountMatchmakingStatus carries no ProtoContract attribute; protobuf-net still encodes
        /// enum fields by their integer value.
        /// </summary>
        [ProtoMember(1)]
        public AccountMatchmakingStatus Status;
        [ProtoMember(2)]
        public Guid Group;
        public override string ToString()
        {
            return (base.ToString() + string.Format(": Status={0}, Group={1}", this.Status, this.Group));
        }
    }

    [Serializable, ProtoContract]
    public class NewsListing : Message
    {
        [ProtoMember(1)]
        public News[] News;
        public override string ToString()
        {
            return (base.ToString() + string.Format(": News={0}", LinqUtils.CountSafe<News>(this.News)));
        }
    }

    [Serializable, ProtoContract]
    public class NoticeListing : Message
    {
        [ProtoMember(1)]
        public Notice[] Notices;
        public override string ToString()
        {
            return (base.ToString() + string.Format(": Notices={0}", LinqUtils.CountSafe<Notice>(this.Notices)));
        }
    }

    [Serializable, ProtoContract]
    public class StatisticsListing : Message
    {
        [ProtoMember(1)]
        public int UsersOnline;
        [ProtoMember(2)]
        public int UsersInQueue;

        public override string ToString()
        {
            return (base.ToString() + string.Format(": UsersOnline={0}, UsersInQueue={1}", this.UsersOnline, this.UsersInQueue));
        }
    }

    /// <summary>
    /// News and Notice are payload classes carried in arrays by NewsListing and NoticeListing; they
    /// are not Message subtypes.
    /// </summary>
    [Serializable, ProtoContract]
    public class News
    {
        [ProtoMember(1)]
        public string Body;
        [ProtoMember(2)]
        public string Title;
        [ProtoMember(3)]
        public string ImageUrl;
        [ProtoMember(4)]
        public DateTime Timestamp;
    }

    [Serializable, ProtoContract]
    public class Notice
    {
        [ProtoMember(1)]
        public string Body;
        [ProtoMember(2)]
        public DateTime Timestamp;
        [ProtoMember(3)]
        public bool Hidden;
    }

    /// <summary>
    /// Members take implicit values from None = 0 up to Locked = 4. Inserting or reordering members
    /// changes the numbers sent on the wire.
    /// </summary>
    public enum AccountMatchmakingStatus
    {
        None,
        Grouped,
        Searching,
        Matched,
        Locked
        
    }

    /// <summary>
    /// Info is 0, so a Dialog whose Mode was never set reads as Info; CustomError and ServiceError
    /// both set Error, which is 2.
    /// </summary>
    [ProtoContract]
    public enum DialogModes
    {
        Info,
        Warning,
        Error
    }

    /// <summary>
    /// Offline is 0, so it is the value of any status left at its default.
    /// </summary>
    [ProtoContract]
    public enum FriendStatus
    {
        Offline,
        OnlineInMenus,
        OnlineSearchingForGame,
        OnlineInLobby,
        OnlineInGame
    }

    /// <summary>
    /// Working is 0, the default for LobbyPlayer.NetworkQoS when the field is not set.
    /// </summary>
    public enum NetworkQoS
    {
        Working,
        Stalling,
        Disconnected
    }
}
