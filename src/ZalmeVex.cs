/*
 * Serializes and deserializes the Authenticate message and writes the Message family with
 * protobuf-net's ProtoWriter and ProtoReader, each property going to a fixed field number. Writing
 * a Message first picks the one subtype that matches the instance. It writes that subtype's body
 * as a nested, length-prefixed item under its own field number, then adds the base fields
 * ResponseKey and Rank at the outer level. The Authenticate overloads handle that nested body:
 * Write leaves out null and default values, and Read builds or fills an instance field by field.
 * So a null string, false, Guid.Empty or 0 is never sent and, when read back, leaves the
 * instance's existing value in place.
 */
#pragma warning disable CS1591, CS0612, NullableWarning

#region Designer generated code

using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using global::NorteNor;

public sealed partial class ZalmeVex : ProtoBuf.Meta.TypeModel
{
    private static readonly Dictionary<Type, int> knownTypes;
    /// <summary>
    /// Writes an Authenticate's own fields, 1 to 6, into the current writer position. When reached
    /// from the Message writer, that position is inside the sub-item opened for field 300. Each
    /// field is written only when it holds a non-null or non-default value, so an instance with all
    /// fields unset produces an empty body.
    /// </summary>
    private static void Write(global::NorteNor.Authenticate instance, ProtoWriter writer)
    {
        // Only the exact Authenticate type is accepted; an instance of any class derived from it
        // makes ThrowUnexpectedSubtype throw before any bytes are written.
        if (instance.GetType() != typeof(global::NorteNor.Authenticate))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::NorteNor.Authenticate), instance.GetType());
        }
        string _Username;
        // A null Username writes nothing at all rather than an empty string, so null and "" stay
        // distinct on the wire: "" still writes header 1 with a zero-length value.
        if ((_Username = instance.Username) != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(_Username, writer);
        }
        string _Password;
        if ((_Password = instance.Password) != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(_Password, writer);
        }
        bool _Success;
        // False is the default and is omitted, so only a true Success produces field 3; a reader
        // that never sees field 3 keeps whatever Success the instance already had.
        if ((_Success = instance.Success) != default(bool))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(_Success, writer);
        }
        global::System.Guid _AccountId;
        // Guid.Empty is skipped. The header uses WireType.String because BclHelpers writes the
        // Guid as a length-delimited item, which the ReadGuid call in Read expects.
        if ((_AccountId = instance.AccountId) != default(global::System.Guid))
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoBuf.BclHelpers.WriteGuid(_AccountId, writer);
        }
        string _Username_Old;
        if ((_Username_Old = instance.Username_Old) != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoWriter.WriteString(_Username_Old, writer);
        }
        int _DeviceType;
        // A DeviceType of 0 is not written. Any other value, including a negative one, is written
        // as a varint, and protobuf varints sign-extend negative Int32 values to ten bytes.
        if ((_DeviceType = instance.DeviceType) != default(int))
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(_DeviceType, writer);
        }
    }
    /// <summary>
    /// Reads Authenticate fields until the current item ends and returns the populated object. The
    /// passed instance may be null, and then an object is created; a non-null instance is filled in
    /// place, so fields absent from the data keep their prior values. If the same field number
    /// appears twice, the later value overwrites the earlier one.
    /// </summary>
    private static global::NorteNor.Authenticate Read(global::NorteNor.Authenticate instance, ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the current sub-item or stream, which ends the
        // loop; each positive result is a field number dispatched by the switch.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            string s;
            switch (num)
            {
                case 1:
                    // The instance is created only when the first field arrives and is registered
                    // with NoteObject right away, so the reader's object tracking sees it before
                    // any value is assigned. This same guard is repeated in every case because any
                    // field may come first.
                    if (instance == null)
                    {
                        instance = new global::NorteNor.Authenticate();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    s = reader.ReadString();
                    // A null string from the reader leaves the property untouched instead of
                    // clearing it. For example, if field 1 carries "abc", Username becomes "abc",
                    // and a missing field 1 keeps the old Username.
                    if (s != null)
                    {
                        instance.Username = s;
                    }
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new global::NorteNor.Authenticate();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    s = reader.ReadString();
                    if (s != null)
                    {
                        instance.Password = s;
                    }
                    break;
                case 3:
                    if (instance == null)
                    {
                        instance = new global::NorteNor.Authenticate();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    // Field 3 is assigned unconditionally once present, so an explicit false on
                    // the wire does clear a previously true Success, even though Write never emits
                    // false itself.
                    bool _Success = reader.ReadBoolean();
                    instance.Success = _Success;
                    break;
                case 4:
                    if (instance == null)
                    {
                        instance = new global::NorteNor.Authenticate();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    // ReadGuid consumes the length-delimited item that WriteGuid produced for
                    // field 4.
                    global::System.Guid _AccountId = ProtoBuf.BclHelpers.ReadGuid(reader);
                    instance.AccountId = _AccountId;
                    break;
                case 5:
                    if (instance == null)
                    {
                        instance = new global::NorteNor.Authenticate();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    s = reader.ReadString();
                    if (s != null)
                    {
                        instance.Username_Old = s;
                    }
                    break;
                case 6:
                    if (instance == null)
                    {
                        instance = new global::NorteNor.Authenticate();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    // Field 6 is stored as read; Write's zero-skipping means 0 only arrives here
                    // from data produced elsewhere.
                    int _DeviceType = reader.ReadInt32();
                    instance.DeviceType = _DeviceType;
                    break;
                // Unknown field numbers are skipped without failing, but they still force the
                // instance to exist, so a body holding only unknown fields yields a new, default
                // Authenticate.
                default:
                    if (instance == null)
                    {
                        instance = new global::NorteNor.Authenticate();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        // An empty body never enters the switch, so this guard makes sure the method still returns
        // a registered, non-null instance rather than null.
        if (instance == null)
        {
            instance = new global::NorteNor.Authenticate();
            ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// Writes any Message by trying each listed subtype in order with an as-cast. The first match
    /// gets its field number (100 for Dialog, 300 for Authenticate, up to 8000 for ChatMessage),
    /// and its body goes inside a sub-item. After that branch, the base fields are written at the
    /// outer level. For example, an Authenticate with ResponseKey 7 and Rank 0 produces field 300
    /// holding the Authenticate body, followed by field 1 with value 7, and no field 2.
    /// </summary>
    private static void Write(global::NorteNor.Message instance, ProtoWriter writer)
    {
        global::NorteNor.Dialog dialog;
        global::NorteNor.KeepAlive keepAlive;
        global::NorteNor.Authenticate authenticate;
        global::NorteNor.NewsListing newsListing;
        global::NorteNor.NoticeListing noticeListing;
        global::NorteNor.FeedbackSubmit feedbackSubmit;
        global::NorteNor.StatisticsListing statisticsListing;
        global::NorteNor.FrameDump frameDump;
        global::NorteNor.Logout logout;
        global::NorteNor.FriendList friendList;
        global::NorteNor.FriendListStatus friendListStatus;
        global::NorteNor.FriendListInvites friendListInvites;
        global::NorteNor.FriendListRequest friendListRequest;
        global::NorteNor.FriendWhisper friendWhisper;
        global::NorteNor.FriendInvite friendInvite;
        global::NorteNor.MatchmakingSoloStart matchmakingSoloStart;
        global::NorteNor.MatchmakingCancel matchmakingCancel;
        global::NorteNor.MatchmakingStatus matchmakingStatus;
        global::NorteNor.MatchmakingReconnectBegin matchmakingReconnectBegin;
        global::NorteNor.MatchmakingReconnectEnd matchmakingReconnectEnd;
        global::NorteNor.MatchmakingGroupCreate matchmakingGroupCreate;
        global::NorteNor.MatchmakingGroupJoin matchmakingGroupJoin;
        global::NorteNor.MatchmakingGroupLeave matchmakingGroupLeave;
        global::NorteNor.MatchmakingGroupStart matchmakingGroupStart;
        global::NorteNor.MatchmakingGroupInvite matchmakingGroupInvite;
        global::NorteNor.MatchmakingGroupUpdate matchmakingGroupUpdate;
        global::NorteNor.LobbyMessage lobbyMessage;
        global::NorteNor.ChatMessage chatMessage;
        // Only one branch runs. If one listed type derived from another, the branch listed first
        // would handle it, so reordering these tests can change which field number an object is
        // written under.
        if ((dialog = instance as global::NorteNor.Dialog) != null)
        {
            ProtoWriter.WriteFieldHeader(100, WireType.String, writer);
            // StartSubItem returns a token that must be passed to the matching EndSubItem on the
            // same writer, in nested order, so the length prefix of field 100's item can be
            // completed. Passing null registers no object for reference tracking.
            var token = ProtoWriter.StartSubItem(null, writer);
            Write(dialog, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if ((keepAlive = instance as global::NorteNor.KeepAlive) != null)
        {
            ProtoWriter.WriteFieldHeader(200, WireType.String, writer);
            // Each branch repeats the same header, StartSubItem, Write, EndSubItem sequence; only
            // the field number and the overload called differ.
            var token0 = ProtoWriter.StartSubItem(null, writer);
            Write(keepAlive, writer);
            ProtoWriter.EndSubItem(token0, writer);
        }
        else if ((authenticate = instance as global::NorteNor.Authenticate) != null)
        {
            ProtoWriter.WriteFieldHeader(300, WireType.String, writer);
            var token1 = ProtoWriter.StartSubItem(null, writer);
            // This calls the Authenticate overload, whose exact-type check rejects classes derived
            // from Authenticate even though they pass the as-cast here.
            Write(authenticate, writer);
            ProtoWriter.EndSubItem(token1, writer);
        }
        else if ((newsListing = instance as global::NorteNor.NewsListing) != null)
        {
            ProtoWriter.WriteFieldHeader(400, WireType.String, writer);
            var token2 = ProtoWriter.StartSubItem(null, writer);
            Write(newsListing, writer);
            ProtoWriter.EndSubItem(token2, writer);
        }
        else if ((noticeListing = instance as global::NorteNor.NoticeListing) != null)
        {
            ProtoWriter.WriteFieldHeader(500, WireType.String, writer);
            var token3 = ProtoWriter.StartSubItem(null, writer);
            Write(noticeListing, writer);
            ProtoWriter.EndSubItem(token3, writer);
        }
        else if ((feedbackSubmit = instance as global::NorteNor.FeedbackSubmit) != null)
        {
            ProtoWriter.WriteFieldHeader(600, WireType.String, writer);
            var token4 = ProtoWriter.StartSubItem(null, writer);
            Write(feedbackSubmit, writer);
            ProtoWriter.EndSubItem(token4, writer);
        }
        else if ((statisticsListing = instance as global::NorteNor.StatisticsListing) != null)
        {
            ProtoWriter.WriteFieldHeader(700, WireType.String, writer);
            var token5 = ProtoWriter.StartSubItem(null, writer);
            Write(statisticsListing, writer);
            ProtoWriter.EndSubItem(token5, writer);
        }
        else if ((frameDump = instance as global::NorteNor.FrameDump) != null)
        {
            ProtoWriter.WriteFieldHeader(800, WireType.String, writer);
            var token6 = ProtoWriter.StartSubItem(null, writer);
            Write(frameDump, writer);
            ProtoWriter.EndSubItem(token6, writer);
        }
        else if ((logout = instance as global::NorteNor.Logout) != null)
        {
            ProtoWriter.WriteFieldHeader(900, WireType.String, writer);
            var token7 = ProtoWriter.StartSubItem(null, writer);
            Write(logout, writer);
            ProtoWriter.EndSubItem(token7, writer);
        }
        else if ((friendList = instance as global::NorteNor.FriendList) != null)
        {
            ProtoWriter.WriteFieldHeader(2100, WireType.String, writer);
            var token8 = ProtoWriter.StartSubItem(null, writer);
            Write(friendList, writer);
            ProtoWriter.EndSubItem(token8, writer);
        }
        else if ((friendListStatus = instance as global::NorteNor.FriendListStatus) != null)
        {
            ProtoWriter.WriteFieldHeader(2200, WireType.String, writer);
            var token9 = ProtoWriter.StartSubItem(null, writer);
            Write(friendListStatus, writer);
            ProtoWriter.EndSubItem(token9, writer);
        }
        else if ((friendListInvites = instance as global::NorteNor.FriendListInvites) != null)
        {
            ProtoWriter.WriteFieldHeader(2300, WireType.String, writer);
            var token10 = ProtoWriter.StartSubItem(null, writer);
            Write(friendListInvites, writer);
            ProtoWriter.EndSubItem(token10, writer);
        }
        else if ((friendListRequest = instance as global::NorteNor.FriendListRequest) != null)
        {
            ProtoWriter.WriteFieldHeader(2400, WireType.String, writer);
            var token11 = ProtoWriter.StartSubItem(null, writer);
            Write(friendListRequest, writer);
            ProtoWriter.EndSubItem(token11, writer);
        }
        else if ((friendWhisper = instance as global::NorteNor.FriendWhisper) != null)
        {
            ProtoWriter.WriteFieldHeader(2500, WireType.String, writer);
            var token12 = ProtoWriter.StartSubItem(null, writer);
            Write(friendWhisper, writer);
            ProtoWriter.EndSubItem(token12, writer);
        }
        else if ((friendInvite = instance as global::NorteNor.FriendInvite) != null)
        {
            ProtoWriter.WriteFieldHeader(2600, WireType.String, writer);
            var token13 = ProtoWriter.StartSubItem(null, writer);
            Write(friendInvite, writer);
            ProtoWriter.EndSubItem(token13, writer);
        }
        else if ((matchmakingSoloStart = instance as global::NorteNor.MatchmakingSoloStart) != null)
        {
            ProtoWriter.WriteFieldHeader(3400, WireType.String, writer);
            var token14 = ProtoWriter.StartSubItem(null, writer);
            Write(matchmakingSoloStart, writer);
            ProtoWriter.EndSubItem(token14, writer);
        }
        else if ((matchmakingCancel = instance as global::NorteNor.MatchmakingCancel) != null)
        {
            ProtoWriter.WriteFieldHeader(3500, WireType.String, writer);
            var token15 = ProtoWriter.StartSubItem(null, writer);
            Write(matchmakingCancel, writer);
            ProtoWriter.EndSubItem(token15, writer);
        }
        else if ((matchmakingStatus = instance as global::NorteNor.MatchmakingStatus) != null)
        {
            ProtoWriter.WriteFieldHeader(3600, WireType.String, writer);
            var token16 = ProtoWriter.StartSubItem(null, writer);
            Write(matchmakingStatus, writer);
            ProtoWriter.EndSubItem(token16, writer);
        }
        else if ((matchmakingReconnectBegin = instance as global::NorteNor.MatchmakingReconnectBegin) != null)
        {
            ProtoWriter.WriteFieldHeader(3700, WireType.String, writer);
            var token17 = ProtoWriter.StartSubItem(null, writer);
            Write(matchmakingReconnectBegin, writer);
            ProtoWriter.EndSubItem(token17, writer);
        }
        else if ((matchmakingReconnectEnd = instance as global::NorteNor.MatchmakingReconnectEnd) != null)
        {
            ProtoWriter.WriteFieldHeader(3800, WireType.String, writer);
            var token18 = ProtoWriter.StartSubItem(null, writer);
            Write(matchmakingReconnectEnd, writer);
            ProtoWriter.EndSubItem(token18, writer);
        }
        else if ((matchmakingGroupCreate = instance as global::NorteNor.MatchmakingGroupCreate) != null)
        {
            ProtoWriter.WriteFieldHeader(3900, WireType.String, writer);
            var token19 = ProtoWriter.StartSubItem(null, writer);
            Write(matchmakingGroupCreate, writer);
            ProtoWriter.EndSubItem(token19, writer);
        }
        else if ((matchmakingGroupJoin = instance as global::NorteNor.MatchmakingGroupJoin) != null)
        {
            ProtoWriter.WriteFieldHeader(4000, WireType.String, writer);
            var token20 = ProtoWriter.StartSubItem(null, writer);
            Write(matchmakingGroupJoin, writer);
            ProtoWriter.EndSubItem(token20, writer);
        }
        else if ((matchmakingGroupLeave = instance as global::NorteNor.MatchmakingGroupLeave) != null)
        {
            ProtoWriter.WriteFieldHeader(4100, WireType.String, writer);
            var token21 = ProtoWriter.StartSubItem(null, writer);
            Write(matchmakingGroupLeave, writer);
            ProtoWriter.EndSubItem(token21, writer);
        }
        else if ((matchmakingGroupStart = instance as global::NorteNor.MatchmakingGroupStart) != null)
        {
            ProtoWriter.WriteFieldHeader(4200, WireType.String, writer);
            var token22 = ProtoWriter.StartSubItem(null, writer);
            Write(matchmakingGroupStart, writer);
            ProtoWriter.EndSubItem(token22, writer);
        }
        else if ((matchmakingGroupInvite = instance as global::NorteNor.MatchmakingGroupInvite) != null)
        {
            ProtoWriter.WriteFieldHeader(4300, WireType.String, writer);
            var token23 = ProtoWriter.StartSubItem(null, writer);
            Write(matchmakingGroupInvite, writer);
            ProtoWriter.EndSubItem(token23, writer);
        }
        else if ((matchmakingGroupUpdate = instance as global::NorteNor.MatchmakingGroupUpdate) != null)
        {
            ProtoWriter.WriteFieldHeader(4400, WireType.String, writer);
            var token24 = ProtoWriter.StartSubItem(null, writer);
            Write(matchmakingGroupUpdate, writer);
            ProtoWriter.EndSubItem(token24, writer);
        }
        else if ((lobbyMessage = instance as global::NorteNor.LobbyMessage) != null)
        {
            ProtoWriter.WriteFieldHeader(5000, WireType.String, writer);
            var token25 = ProtoWriter.StartSubItem(null, writer);
            Write(lobbyMessage, writer);
            ProtoWriter.EndSubItem(token25, writer);
        }
        else if ((chatMessage = instance as global::NorteNor.ChatMessage) != null)
        {
            ProtoWriter.WriteFieldHeader(8000, WireType.String, writer);
            var token26 = ProtoWriter.StartSubItem(null, writer);
            Write(chatMessage, writer);
            ProtoWriter.EndSubItem(token26, writer);
        }
        else if (instance.GetType() != typeof(global::NorteNor.Message))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::NorteNor.Message), instance.GetType());
        }

        // ResponseKey and Rank use fields 1 and 2 of the outer item. These do not collide with
        // Authenticate's fields 1 and 2, because those sit inside the field-300 sub-item.
        int _ResponseKey;
        if ((_ResponseKey = instance.ResponseKey) != default(int))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(_ResponseKey, writer);
        }
        int _Rank;
        // A Rank of 0 is omitted like ResponseKey, so zero values of either base field take no
        // space on the wire.
        if ((_Rank = instance.Rank) != default(int))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(_Rank, writer);
        }
    }
}

#endregion
