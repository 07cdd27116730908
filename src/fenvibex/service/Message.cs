using ProtoBuf;

namespace fenvibex.service
{
    // Define Flags for messages.
    public enum MessageFlags
    {
        /// <summary>
        /// Each flag is a separate bit, so a message can OR several together and HasFlag can test
        /// them as a mask.
        /// </summary>
        AllowedWithoutAuthentication = 0x01,
        AllowedFromClient = 0x02,
        AllowedInCluster = 0x04,
        AllowedToClient = 0x08,
    }

    // Define mode of a dialog.
    [ProtoContract(EnumPassthru = true)]
    public enum MessageDialogModes
    {
        /// <summary>
        /// With EnumPassthru, an unknown mode number is kept as is instead of failing to decode.
        /// </summary>
        Info,
        Warning,
        Error
    }

    // Define client states.
    public enum ClientMainState
    {
        None
    };

    public enum ClientPlayState
    {
        /// <summary>
        /// Idle is zero, so an unset play state reads as Idle.
        /// </summary>
        Idle,
        Searching,
        ReadyCheck,
        Found
    };

    // Define online status.
    public enum OnlineStatus
    {
        /// <summary>
        /// Offline is zero, the value an unset status decodes to.
        /// </summary>
        Offline,
        OnlineInMenu,
        OnlineInLobby,
        OnlineInGame
    }

    // Define base message.
    [ProtoContract]
    [ProtoInclude(100, typeof(MessageDialog))]
    [ProtoInclude(200, typeof(MessageClientState))]
    [ProtoInclude(300, typeof(MessageRequestNode))]
    [ProtoInclude(400, typeof(MessageNodeAssigned))]
    [ProtoInclude(500, typeof(MessageClusterFull))]
    [ProtoInclude(600, typeof(MessageClusterQueue))]
    [ProtoInclude(700, typeof(MessageAuthenticate))]
    [ProtoInclude(800, typeof(MessageAuthenticated))]
    [ProtoInclude(900, typeof(MessageKeepAlive))]
    [ProtoInclude(1000, typeof(MessageFriendInvite))]
    [ProtoInclude(1100, typeof(MessageFriendInviteAccept))]
    [ProtoInclude(1200, typeof(MessageFriendStatus))]
    [ProtoInclude(1300, typeof(MessageChatWhisper))]
    [ProtoInclude(1400, typeof(MessageNewsListing))]
    [ProtoInclude(1500, typeof(MessageNoticeListing))]
    [ProtoInclude(1600, typeof(MessageSubmitFeedback))]
    [ProtoInclude(1700, typeof(MessageSubmitLog))]

    // Include message play.
    [ProtoInclude(10000, typeof(MessagePlay))]
    public abstract class Message
    {
        // Used to identify the message origin.
        [ProtoMember(1)]
        public Session Session;

        // Ignore, not serialized.
        [ProtoIgnore]
        public object Sender;

        // Define abstract and read-only message flags.
        public abstract MessageFlags Flags { get; }

        // Clone the message.
        public Message Clone()
        {
            // This is a shallow copy: Session is shared with the original, and Sender is copied
            // even though it is never serialized.
            return (Message)MemberwiseClone();
        }

        public bool HasFlag(MessageFlags flag)
        {
            // True only if every bit in flag is set, so a combined argument needs all of them, and
            // zero always passes.
            return (this.Flags & flag) == flag;
        }
    }

    // Define message that triggers a dialog.
    [ProtoContract]
    public class MessageDialog : Message
    {
        // The message of the dialog.
        [ProtoMember(1)]
        public string Message;

        // The mode of the dialog.
        [ProtoMember(2)]
        public MessageDialogModes Mode;

        // Override base.
        public override MessageFlags Flags
        {
            get
            {
                // Server to client only, since AllowedFromClient is not set.
                return MessageFlags.AllowedToClient | MessageFlags.AllowedInCluster;
            }
        }

        // Define a helper constructor.
        public MessageDialog(MessageDialogModes mode, string message, params object[] args)
        {
            this.Mode = mode;
            // The args are substituted with string.Format, so literal braces must be doubled or it
            // throws FormatException.
            this.Message = string.Format(message, args);
        }

        /// <summary>
        /// protobuf-net builds instances through this parameterless constructor, which leaves
        /// Message null and Mode at Info.
        /// </summary>
        public MessageDialog()
        {
        }
    }
}
