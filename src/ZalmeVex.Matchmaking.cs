/*
 * Encodes and decodes friend and matchmaking messages in the protobuf wire format through
 * protobuf-net's low-level ProtoWriter and ProtoReader, with one static Write and one Read
 * overload per message type inside a TypeModel subclass. Each Write first demands the exact
 * runtime type, then emits each field as a header (field number plus wire type) followed by its
 * value, and leaves out any value equal to its default: 0, false, null or Guid.Empty. Each Read
 * walks field headers until the reader reports none are left, creates the target on the first
 * field, assigns known fields and skips the rest. Because defaults are never written, a field
 * missing on the wire keeps whatever value the instance already had, so reading into a supplied
 * instance merges rather than replaces.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ZalmeVex : TypeModel
{
    /// <summary>
    /// Builds or fills a FriendWhisper from the reader. Field 1 goes to Username and field 2 to
    /// Message. When the caller passes an existing instance, only the fields present in the data
    /// overwrite it.
    /// </summary>
    private static NorteNor.FriendWhisper Read(NorteNor.FriendWhisper instance, ProtoReader source)
    {
        int fieldNumber;
        // The reader returns 0 once the current message or sub-item has no more fields, which ends
        // the loop. A field number repeated in the data is simply assigned again, so the last
        // occurrence wins.
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            // This local is declared outside the switch so that the string cases can share it.
            string ____result;
            switch (fieldNumber)
            {
                case 1:
                    // The instance is created on the first field of any number, not up front. That
                    // way a caller-supplied instance is reused. NoteObject registers the new
                    // object with the reader right away, before any of its fields are read.
                    if(instance == null)
                    {
                        instance = new NorteNor.FriendWhisper();
                        ProtoReader.NoteObject(instance, source);
                    }
                    ____result = source.ReadString();
                    // A null from ReadString leaves the current Username in place instead of
                    // clearing it.
                    if(____result != null)
                    {
                        instance.Username = ____result;
                    }
                    continue;
                case 2:
                    if(instance == null)
                    {
                        instance = new NorteNor.FriendWhisper();
                        ProtoReader.NoteObject(instance, source);
                    }
                    ____result = source.ReadString();
                    if(____result != null)
                    {
                        instance.Message = ____result;
                    }
                    continue;
                // Unknown field numbers are skipped whatever their wire type. Data with extra
                // fields therefore still reads, and those fields are dropped.
                default:
                if(instance == null)
                {
                    instance = new NorteNor.FriendWhisper();
                    ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
            }
        }
        // This covers a message with no fields at all, or a null instance and an empty stream. It
        // still yields a new, registered object, never null.
        if(instance == null)
        {
            instance = new NorteNor.FriendWhisper();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes a FriendInvite as field 1 for Username and field 2 for Accept. The instance must be
    /// non-null, because GetType on null throws before anything is written.
    /// </summary>
    private static void Write(NorteNor.FriendInvite instance, ProtoWriter dest)
    {
        // The check compares exact types, so an instance of a derived class throws instead of
        // being written with only the base fields.
        if(instance.GetType() != typeof(NorteNor.FriendInvite))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.FriendInvite), instance.GetType());
        }
        string ____username = instance.Username;
        if(____username != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(____username, dest);
        }
        bool ____accept = instance.Accept;
        // False is the default and is not written. An invite with Accept false and Username null
        // therefore produces zero bytes.
        if(____accept)
        {
            // For Accept true the output is the tag byte 0x10 (field 2 shifted left by 3, with
            // varint wire type 0) followed by 0x01.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(____accept, dest);
        }
    }

    /// <summary>
    /// Mirrors the FriendInvite Write. Because false is never written, merging into an instance
    /// whose Accept is already true leaves it true when the data came from an invite with Accept
    /// false.
    /// </summary>
    private static NorteNor.FriendInvite Read(NorteNor.FriendInvite instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(instance == null)
                    {
                        instance = new NorteNor.FriendInvite();
                        ProtoReader.NoteObject(instance, source);
                    }
                    string ____result = source.ReadString();
                    if(____result != null)
                    {
                        instance.Username = ____result;
                    }
                    continue;
                case 2:
                    if(instance == null)
                    {
                        instance = new NorteNor.FriendInvite();
                        ProtoReader.NoteObject(instance, source);
                    }
                    // A boolean is read as a varint, and any nonzero value reads as true.
                    bool ____accept = source.ReadBoolean();
                    instance.Accept = ____accept;
                    continue;
                default:
                if(instance == null)
                {
                    instance = new NorteNor.FriendInvite();
                    ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
            }
        }
        if(instance == null)
        {
            instance = new NorteNor.FriendInvite();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the solo matchmaking request as six optional fields numbered 1 to 6, in number order.
    /// Each zero, false or null field is left out; for example Size 0, Ranked true and Region "eu"
    /// produce only fields 2 and 5.
    /// </summary>
    private static void Write(NorteNor.MatchmakingSoloStart instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(NorteNor.MatchmakingSoloStart))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.MatchmakingSoloStart), instance.GetType());
        }
        int ____size = instance.Size;
        // A Size of 0 is indistinguishable on the wire from an unset Size. The reader leaves its
        // existing value, which is 0 for a new instance.
        if(____size != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(____size, dest);
        }
        bool ____ranked = instance.Ranked;
        if(____ranked)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(____ranked, dest);
        }
        string ____username = instance.Username;
        if(____username != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(____username, dest);
        }
        int ____matchmakingRating = instance.MatchmakingRating;
        // A rating written with WriteInt32 is a plain varint, so a negative rating such as -1 is
        // sign-extended to ten bytes, while 1500 takes two.
        if(____matchmakingRating != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(____matchmakingRating, dest);
        }
        // Region and Version use the length-delimited string wire type. An empty string is still
        // written, as a header plus a zero length byte, because only null is skipped.
        string ____region = instance.Region;
        if(____region != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            ProtoWriter.WriteString(____region, dest);
        }
        string ____version = instance.Version;
        if(____version != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            ProtoWriter.WriteString(____version, dest);
        }
    }

    /// <summary>
    /// Field numbers match the SoloStart Write: 1 Size, 2 Ranked, 3 Username, 4 MatchmakingRating,
    /// 5 Region, 6 Version. Any field absent from the data keeps the instance's prior value.
    /// </summary>
    private static NorteNor.MatchmakingSoloStart Read(NorteNor.MatchmakingSoloStart instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            // One int local serves both Size and MatchmakingRating. It is reassigned in each case
            // before use, so nothing carries over between the two.
            int ____result;
            switch (fieldNumber)
            {
                case 1:
                    if(instance == null)
                    {
                        instance = new NorteNor.MatchmakingSoloStart();
                        ProtoReader.NoteObject(instance, source);
                    }
                    ____result = source.ReadInt32();
                    instance.Size = ____result;
                    continue;
                case 2:
                    if(instance == null)
                    {
                        instance = new NorteNor.MatchmakingSoloStart();
                        ProtoReader.NoteObject(instance, source);
                    }
                    bool ____ranked = source.ReadBoolean();
                    instance.Ranked = ____ranked;
                    continue;
                case 3:
                    if(instance == null)
                    {
                        instance = new NorteNor.MatchmakingSoloStart();
                        ProtoReader.NoteObject(instance, source);
                    }
                    // This string local is declared inside case 3 and then reused by cases 5 and
                    // 6, which C# allows because all cases share one switch scope.
                    string ____result2 = source.ReadString();
                    if(____result2 != null)
                    {
                        instance.Username = ____result2;
                    }
                    continue;
                case 4:
                    if(instance == null)
                    {
                        instance = new NorteNor.MatchmakingSoloStart();
                        ProtoReader.NoteObject(instance, source);
                    }
                    ____result = source.ReadInt32();
                    instance.MatchmakingRating = ____result;
                    continue;
                case 5:
                    if(instance == null)
                    {
                        instance = new NorteNor.MatchmakingSoloStart();
                        ProtoReader.NoteObject(instance, source);
                    }
                    ____result2 = source.ReadString();
                    if(____result2 != null)
                    {
                        instance.Region = ____result2;
                    }
                    continue;
                case 6:
                    if(instance == null)
                    {
                        instance = new NorteNor.MatchmakingSoloStart();
                        ProtoReader.NoteObject(instance, source);
                    }
                    ____result2 = source.ReadString();
                    if(____result2 != null)
                    {
                        instance.Version = ____result2;
                    }
                    continue;
                default:
                if(instance == null)
                {
                    instance = new NorteNor.MatchmakingSoloStart();
                    ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
            }
        }
        if(instance == null)
        {
            instance = new NorteNor.MatchmakingSoloStart();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the cancel request, which carries only the group Guid as field 1. With Guid.Empty
    /// nothing at all is written.
    /// </summary>
    private static void Write(NorteNor.MatchmakingCancel instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(NorteNor.MatchmakingCancel))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.MatchmakingCancel), instance.GetType());
        }
        Guid ____group = instance.Group;
        if(____group != Guid.Empty)
        {
            // BclHelpers writes the Guid as a nested length-delimited item, which is why the
            // header uses the String wire type and not a fixed-size type.
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            BclHelpers.WriteGuid(____group, dest);
        }
    }

    /// <summary>
    /// Reads the optional group Guid. An empty message gives a MatchmakingCancel whose Group is
    /// unchanged, which for a new object is Guid.Empty.
    /// </summary>
    private static NorteNor.MatchmakingCancel Read(NorteNor.MatchmakingCancel instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(instance == null)
                    {
                        instance = new NorteNor.MatchmakingCancel();
                        ProtoReader.NoteObject(instance, source);
                    }
                    // ReadGuid consumes the whole nested item written by WriteGuid, so this case
                    // leaves the reader positioned at the next field header.
                    Guid ____result = BclHelpers.ReadGuid(source);
                    instance.Group = ____result;
                    continue;
                default:
                if(instance == null)
                {
                    instance = new NorteNor.MatchmakingCancel();
                    ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
            }
        }
        if(instance == null)
        {
            instance = new NorteNor.MatchmakingCancel();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the status as field 1, a varint, and the group Guid as field 2.
    /// </summary>
    private static void Write(NorteNor.MatchmakingStatus instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(NorteNor.MatchmakingStatus))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.MatchmakingStatus), instance.GetType());
        }
        NorteNor.AccountMatchmakingStatus ____status = instance.Status;
        // The status is written only when it differs from the enum's default. A value of 0 is
        // never sent, so the reader keeps its prior status in that case.
        if(____status != default(NorteNor.AccountMatchmakingStatus))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            // Each value 0 to 4 is written as its own number, as the attribute model does. A new
            // member needs a case here and in Read, or writing it throws.
            switch (____status)
            {
                case (NorteNor.AccountMatchmakingStatus)0:
                    ProtoWriter.WriteInt32(0, dest);
                    break;
                case (NorteNor.AccountMatchmakingStatus)1:
                    ProtoWriter.WriteInt32(1, dest);
                    break;
                case (NorteNor.AccountMatchmakingStatus)2:
                    ProtoWriter.WriteInt32(2, dest);
                    break;
                case (NorteNor.AccountMatchmakingStatus)3:
                    ProtoWriter.WriteInt32(3, dest);
                    break;
                case (NorteNor.AccountMatchmakingStatus)4:
                    ProtoWriter.WriteInt32(4, dest);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(dest, ____status);
                    break;
            }
        }
        // The Guid is written independently of the status, so a message can carry a group without
        // a status or a status without a group.
        Guid ____group = instance.Group;
        if(____group != Guid.Empty)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            BclHelpers.WriteGuid(____group, dest);
        }
    }

    /// <summary>
    /// Maps the wire integer back to the enum through an explicit switch rather than a direct cast,
    /// so a number the enum does not list is rejected instead of stored.
    /// </summary>
    private static NorteNor.MatchmakingStatus Read(NorteNor.MatchmakingStatus instance, ProtoReader source)
    {
        // The local starts at the default value, but it is only copied into the instance when
        // field 1 is actually present.
        NorteNor.AccountMatchmakingStatus ____status = default(NorteNor.AccountMatchmakingStatus);
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(instance == null)
                    {
                        instance = new NorteNor.MatchmakingStatus();
                        ProtoReader.NoteObject(instance, source);
                    }
                    int num = source.ReadInt32();
                    // For example, a wire value of 3 becomes the member with value 3, while 7
                    // falls to the default case.
                    switch (num)
                    {
                        case 0:
                            ____status = (NorteNor.AccountMatchmakingStatus)0;
                            break;
                        case 1:
                            ____status = (NorteNor.AccountMatchmakingStatus)1;
                            break;
                        case 2:
                            ____status = (NorteNor.AccountMatchmakingStatus)2;
                            break;
                        case 3:
                            ____status = (NorteNor.AccountMatchmakingStatus)3;
                            break;
                        case 4:
                            ____status = (NorteNor.AccountMatchmakingStatus)4;
                            break;
                        default:
                            // This path throws, so an out-of-range status number aborts the whole
                            // Read instead of being skipped like an unknown field.
                            source.ThrowEnumException(typeof(NorteNor.AccountMatchmakingStatus), num);
                            break;
                    }
                    // If field 1 appears twice, the second value replaces the first.
                    instance.Status = ____status;
                    continue;
                case 2:
                    if(instance == null)
                    {
                        instance = new NorteNor.MatchmakingStatus();
                        ProtoReader.NoteObject(instance, source);
                    }
                    Guid ____result = BclHelpers.ReadGuid(source);
                    instance.Group = ____result;
                    continue;
                default:
                if(instance == null)
                {
                    instance = new NorteNor.MatchmakingStatus();
                    ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
            }
        }
        if(instance == null)
        {
            instance = new NorteNor.MatchmakingStatus();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes a single optional int as field 1. A Timer of 30 produces the bytes 0x08 0x1E, and a
    /// Timer of 0 produces nothing.
    /// </summary>
    private static void Write(NorteNor.MatchmakingReconnectBegin instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(NorteNor.MatchmakingReconnectBegin))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.MatchmakingReconnectBegin), instance.GetType());
        }
        int ____timer = instance.Timer;
        if(____timer != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(____timer, dest);
        }
    }

    /// <summary>
    /// Reads field 1 into Timer. Any other field number is skipped, and an absent field leaves
    /// Timer unchanged.
    /// </summary>
    private static NorteNor.MatchmakingReconnectBegin Read(NorteNor.MatchmakingReconnectBegin instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(instance == null)
                    {
                        instance = new NorteNor.MatchmakingReconnectBegin();
                        ProtoReader.NoteObject(instance, source);
                    }
                    int ____result = source.ReadInt32();
                    instance.Timer = ____result;
                    continue;
                default:
                if(instance == null)
                {
                    instance = new NorteNor.MatchmakingReconnectBegin();
                    ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
            }
        }
        if(instance == null)
        {
            instance = new NorteNor.MatchmakingReconnectBegin();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes Allowed (field 1, varint), GameServerEndPoint (field 2, string) and LobbyId (field 3,
    /// nested Guid). Each is omitted when false, null or Guid.Empty.
    /// </summary>
    private static void Write(NorteNor.MatchmakingReconnectEnd instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(NorteNor.MatchmakingReconnectEnd))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.MatchmakingReconnectEnd), instance.GetType());
        }
        bool ____allowed = instance.Allowed;
        if(____allowed)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(____allowed, dest);
        }
        // The end point is sent as an opaque string; this code does no parsing or validation of
        // it.
        string ____gameServerEndPoint = instance.GameServerEndPoint;
        if(____gameServerEndPoint != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(____gameServerEndPoint, dest);
        }
        // A lobby id of Guid.Empty is left out like any other default, so a reader cannot tell it
        // apart from an absent lobby.
        Guid ____lobbyId = instance.LobbyId;
        if(____lobbyId != Guid.Empty)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            BclHelpers.WriteGuid(____lobbyId, dest);
        }
    }

    /// <summary>
    /// Reads the three reconnect fields by number. Each one arrives independently, so a message may
    /// set Allowed without the end point or lobby.
    /// </summary>
    private static NorteNor.MatchmakingReconnectEnd Read(NorteNor.MatchmakingReconnectEnd instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(instance == null)
                    {
                        instance = new NorteNor.MatchmakingReconnectEnd();
                        ProtoReader.NoteObject(instance, source);
                    }
                    bool ____allowed = source.ReadBoolean();
                    instance.Allowed = ____allowed;
                    continue;
                case 2:
                    if(instance == null)
                    {
                        instance = new NorteNor.MatchmakingReconnectEnd();
                        ProtoReader.NoteObject(instance, source);
                    }
                    string ____result = source.ReadString();
                    if(____result != null)
                    {
                        instance.GameServerEndPoint = ____result;
                    }
                    continue;
                case 3:
                    if(instance == null)
                    {
                        instance = new NorteNor.MatchmakingReconnectEnd();
                        ProtoReader.NoteObject(instance, source);
                    }
                    Guid ____result2 = BclHelpers.ReadGuid(source);
                    instance.LobbyId = ____result2;
                    continue;
                default:
                if(instance == null)
                {
                    instance = new NorteNor.MatchmakingReconnectEnd();
                    ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
            }
        }
        if(instance == null)
        {
            instance = new NorteNor.MatchmakingReconnectEnd();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes field 1 for Username and field 2 for Custom. A Custom value of false is not written,
    /// so the message is just the username.
    /// </summary>
    private static void Write(NorteNor.MatchmakingGroupCreate instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(NorteNor.MatchmakingGroupCreate))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.MatchmakingGroupCreate), instance.GetType());
        }
        string ____username = instance.Username;
        if(____username != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(____username, dest);
        }
        bool ____custom = instance.Custom;
        if(____custom)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(____custom, dest);
        }
    }

    /// <summary>
    /// Reads Username from field 1 and Custom from field 2. A null string result leaves the
    /// existing Username.
    /// </summary>
    private static NorteNor.MatchmakingGroupCreate Read(NorteNor.MatchmakingGroupCreate instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(instance == null)
                    {
                        instance = new NorteNor.MatchmakingGroupCreate();
                        ProtoReader.NoteObject(instance, source);
                    }
                    string ____result = source.ReadString();
                    if(____result != null)
                    {
                        instance.Username = ____result;
                    }
                    continue;
                case 2:
                    if(instance == null)
                    {
                        instance = new NorteNor.MatchmakingGroupCreate();
                        ProtoReader.NoteObject(instance, source);
                    }
                    bool ____custom = source.ReadBoolean();
                    instance.Custom = ____custom;
                    continue;
                default:
                if(instance == null)
                {
                    instance = new NorteNor.MatchmakingGroupCreate();
                    ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
            }
        }
        if(instance == null)
        {
            instance = new NorteNor.MatchmakingGroupCreate();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Unlike the create message, the Guid comes first here as field 1 and the username is field 2.
    /// These numbers must match the Read below.
    /// </summary>
    private static void Write(NorteNor.MatchmakingGroupJoin instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(NorteNor.MatchmakingGroupJoin))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.MatchmakingGroupJoin), instance.GetType());
        }
        Guid ____group = instance.Group;
        if(____group != Guid.Empty)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            BclHelpers.WriteGuid(____group, dest);
        }
        string ____username = instance.Username;
        if(____username != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(____username, dest);
        }
    }

    /// <summary>
    /// Reads the group Guid from field 1 and the username from field 2. Fields may arrive in either
    /// order, since dispatch is by number.
    /// </summary>
    private static NorteNor.MatchmakingGroupJoin Read(NorteNor.MatchmakingGroupJoin instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(instance == null)
                    {
                        instance = new NorteNor.MatchmakingGroupJoin();
                        ProtoReader.NoteObject(instance, source);
                    }
                    Guid ____result = BclHelpers.ReadGuid(source);
                    instance.Group = ____result;
                    continue;
                case 2:
                    if(instance == null)
                    {
                        instance = new NorteNor.MatchmakingGroupJoin();
                        ProtoReader.NoteObject(instance, source);
                    }
                    string ____result2 = source.ReadString();
                    if(____result2 != null)
                    {
                        instance.Username = ____result2;
                    }
                    continue;
                default:
                if(instance == null)
                {
                    instance = new NorteNor.MatchmakingGroupJoin();
                    ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
            }
        }
        if(instance == null)
        {
            instance = new NorteNor.MatchmakingGroupJoin();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// This message has no fields, so Write only checks the type and emits nothing.
    /// </summary>
    private static void Write(NorteNor.MatchmakingGroupLeave instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(NorteNor.MatchmakingGroupLeave))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.MatchmakingGroupLeave), instance.GetType());
        }
    }

    /// <summary>
    /// Reads an empty message. Every field in the data is skipped, and the result is always a
    /// created or passed-in instance.
    /// </summary>
    private static NorteNor.MatchmakingGroupLeave Read(NorteNor.MatchmakingGroupLeave instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            // Since no field is known, the instance is created on the first field of any number
            // before that field is skipped, exactly as the other Reads do in their default case.
            if(instance == null)
            {
                instance = new NorteNor.MatchmakingGroupLeave();
                ProtoReader.NoteObject(instance, source);
            }
            source.SkipField();
            continue;
        }
        if(instance == null)
        {
            instance = new NorteNor.MatchmakingGroupLeave();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Field numbering is the reverse of the solo start: here Ranked is 1 and Size is 2, so the two
    /// messages are not interchangeable on the wire.
    /// </summary>
    private static void Write(NorteNor.MatchmakingGroupStart instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(NorteNor.MatchmakingGroupStart))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.MatchmakingGroupStart), instance.GetType());
        }
        bool ____ranked = instance.Ranked;
        if(____ranked)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(____ranked, dest);
        }
        int ____size = instance.Size;
        if(____size != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(____size, dest);
        }
    }

    /// <summary>
    /// Reads Ranked from field 1 and Size from field 2. Swapping these numbers would silently read
    /// a size as a boolean and the reverse, since both are varints.
    /// </summary>
    private static NorteNor.MatchmakingGroupStart Read(NorteNor.MatchmakingGroupStart instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(instance == null)
                    {
                        instance = new NorteNor.MatchmakingGroupStart();
                        ProtoReader.NoteObject(instance, source);
                    }
                    bool ____ranked = source.ReadBoolean();
                    instance.Ranked = ____ranked;
                    continue;
                case 2:
                    if(instance == null)
                    {
                        instance = new NorteNor.MatchmakingGroupStart();
                        ProtoReader.NoteObject(instance, source);
                    }
                    int ____result = source.ReadInt32();
                    instance.Size = ____result;
                    continue;
                default:
                if(instance == null)
                {
                    instance = new NorteNor.MatchmakingGroupStart();
                    ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
            }
        }
        if(instance == null)
        {
            instance = new NorteNor.MatchmakingGroupStart();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Same layout as the group join: field 1 carries the group Guid and field 2 the username.
    /// </summary>
    private static void Write(NorteNor.MatchmakingGroupInvite instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(NorteNor.MatchmakingGroupInvite))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.MatchmakingGroupInvite), instance.GetType());
        }
        Guid ____group = instance.Group;
        if(____group != Guid.Empty)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            BclHelpers.WriteGuid(____group, dest);
        }
        string ____username = instance.Username;
        if(____username != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(____username, dest);
        }
    }

    /// <summary>
    /// Reads the group Guid from field 1 and the username from field 2. Any other field is skipped,
    /// and absent ones stay unchanged.
    /// </summary>
    private static NorteNor.MatchmakingGroupInvite Read(NorteNor.MatchmakingGroupInvite instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(instance == null)
                    {
                        instance = new NorteNor.MatchmakingGroupInvite();
                        ProtoReader.NoteObject(instance, source);
                    }
                    Guid ____result = BclHelpers.ReadGuid(source);
                    instance.Group = ____result;
                    continue;
                case 2:
                    if(instance == null)
                    {
                        instance = new NorteNor.MatchmakingGroupInvite();
                        ProtoReader.NoteObject(instance, source);
                    }
                    string ____result2 = source.ReadString();
                    if(____result2 != null)
                    {
                        instance.Username = ____result2;
                    }
                    continue;
                default:
                if(instance == null)
                {
                    instance = new NorteNor.MatchmakingGroupInvite();
                    ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
            }
        }
        if(instance == null)
        {
            instance = new NorteNor.MatchmakingGroupInvite();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes Members as a repeated string field 1, one header per element, and not as a single
    /// packed block. A null array and an empty array both produce no bytes.
    /// </summary>
    private static void Write(NorteNor.MatchmakingGroupUpdate instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(NorteNor.MatchmakingGroupUpdate))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.MatchmakingGroupUpdate), instance.GetType());
        }
        string[] ____members = instance.Members;
        if(____members != null)
        {
            // Elements are written in array order, so a reader that appends each field 1 value
            // gets the same order back.
            foreach(string ____member in ____members)
            {
                // Null entries are dropped. For example, ["a", null, "b"] is written as two
                // field-1 strings, so the receiver sees two members, not three.
                if(____member != null)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    ProtoWriter.WriteString(____member, dest);
                }
            }
        }
    }
}
