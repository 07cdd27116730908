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
    /// Writes only fields that differ from their default. Null strings, false, Guid.Empty and a
    /// DeviceType of 0 produce no bytes, and a reader sees them as absent.
    /// </summary>
    private static void Write(global::NorteNor.Authenticate instance, ProtoWriter writer)
    {
        // This guard checks for the exact type, so a derived instance is rejected rather than
        // silently losing its extra fields.
        if (instance.GetType() != typeof(global::NorteNor.Authenticate))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::NorteNor.Authenticate), instance.GetType());
        }
        string _Username;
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
        // A false Success is never written. The reader's default of false reproduces it, so the
        // round trip still holds.
        if ((_Success = instance.Success) != default(bool))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(_Success, writer);
        }
        global::System.Guid _AccountId;
        // A Guid goes out as a nested length-delimited item through BclHelpers, hence
        // WireType.String rather than a fixed-width type.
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
        // WriteInt32 as a varint sign-extends negative values. For example, a DeviceType of -1
        // takes 10 bytes, while small positive values take 1.
        if ((_DeviceType = instance.DeviceType) != default(int))
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(_DeviceType, writer);
        }
    }
    /// <summary>
    /// Reads fields until ReadFieldHeader returns 0, which marks the end of this message or
    /// sub-item. An incoming instance is filled in place, so any field absent from the stream keeps
    /// its prior value.
    /// </summary>
    private static global::NorteNor.Authenticate Read(global::NorteNor.Authenticate instance, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            string s;
            switch (num)
            {
                case 1:
                    // The instance is created lazily, on the first field. NoteObject registers it
                    // with the reader as soon as it exists, which protobuf-net uses for reference
                    // tracking.
                    if (instance == null)
                    {
                        instance = new global::NorteNor.Authenticate();
                        ProtoReader.NoteObject(instance, reader);
                    }
                    s = reader.ReadString();
                    // A null string does not overwrite a value that is already set. An empty
                    // string does overwrite it, with "".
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
                    bool _Success = reader.ReadBoolean();
                    // When a field number repeats, the last occurrence wins, as protobuf requires
                    // for scalar fields.
                    instance.Success = _Success;
                    break;
                case 4:
                    if (instance == null)
                    {
                        instance = new global::NorteNor.Authenticate();
                        ProtoReader.NoteObject(instance, reader);
                    }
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
                    int _DeviceType = reader.ReadInt32();
                    instance.DeviceType = _DeviceType;
                    break;
                // Unknown field numbers are skipped rather than rejected. Data written by a schema
                // with more fields still reads back, and the extra fields are dropped.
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
        // An empty stream still yields a new, registered Authenticate with every field at its
        // default, never null.
        if (instance == null)
        {
            instance = new global::NorteNor.Authenticate();
            ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// Writes a Message in two parts. First it writes the concrete subtype's own fields, nested
    /// under that subtype's field number. Then it writes the base fields (1 and 2). The subtype
    /// numbers (100 to 8000) are far above the base field numbers, so the two sets never collide on
    /// the wire.
    /// </summary>
    private static void Write(global::NorteNor.Message instance, ProtoWriter writer)
    {
        global::NorteNor.Dialog listItem;
        global::NorteNor.KeepAlive listItem0;
        global::NorteNor.Authenticate listItem1;
        global::NorteNor.NewsListing listItem2;
        global::NorteNor.NoticeListing listItem3;
        global::NorteNor.FeedbackSubmit listItem4;
        global::NorteNor.StatisticsListing listItem5;
        global::NorteNor.FrameDump listItem6;
        global::NorteNor.Logout listItem7;
        global::NorteNor.FriendList listItem8;
        global::NorteNor.FriendListStatus listItem9;
        global::NorteNor.FriendListInvites listItem10;
        global::NorteNor.FriendListRequest listItem11;
        global::NorteNor.FriendWhisper listItem12;
        global::NorteNor.FriendInvite listItem13;
        global::NorteNor.MatchmakingSoloStart listItem14;
        global::NorteNor.MatchmakingCancel listItem15;
        global::NorteNor.MatchmakingStatus listItem16;
        global::NorteNor.MatchmakingReconnectBegin listItem17;
        global::NorteNor.MatchmakingReconnectEnd listItem18;
        global::NorteNor.MatchmakingGroupCreate listItem19;
        global::NorteNor.MatchmakingGroupJoin listItem20;
        global::NorteNor.MatchmakingGroupLeave listItem21;
        global::NorteNor.MatchmakingGroupStart listItem22;
        global::NorteNor.MatchmakingGroupInvite listItem23;
        global::NorteNor.MatchmakingGroupUpdate listItem24;
        global::NorteNor.LobbyMessage listItem25;
        global::NorteNor.ChatMessage listItem26;
        // The else-if chain stops at the first match. That only works while no listed subtype
        // derives from another listed subtype. If one ever did, the derived type must be tested
        // before its base, or it would be written under the base's field number.
        if ((listItem = instance as global::NorteNor.Dialog) != null)
        {
            ProtoWriter.WriteFieldHeader(100, WireType.String, writer);
            // The sub-item is written length-delimited. StartSubItem and EndSubItem must pair up
            // around the nested Write, so the length prefix covers exactly the subtype's fields.
            var token = ProtoWriter.StartSubItem(null, writer);
            // This call picks the Write overload for the subtype's static type. It is a separate
            // method from this one, so there is no recursion back into the Message writer.
            Write(listItem, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if ((listItem0 = instance as global::NorteNor.KeepAlive) != null)
        {
            ProtoWriter.WriteFieldHeader(200, WireType.String, writer);
            var token0 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem0, writer);
            ProtoWriter.EndSubItem(token0, writer);
        }
        else if ((listItem1 = instance as global::NorteNor.Authenticate) != null)
        {
            ProtoWriter.WriteFieldHeader(300, WireType.String, writer);
            var token1 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem1, writer);
            ProtoWriter.EndSubItem(token1, writer);
        }
        else if ((listItem2 = instance as global::NorteNor.NewsListing) != null)
        {
            ProtoWriter.WriteFieldHeader(400, WireType.String, writer);
            var token2 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem2, writer);
            ProtoWriter.EndSubItem(token2, writer);
        }
        else if ((listItem3 = instance as global::NorteNor.NoticeListing) != null)
        {
            ProtoWriter.WriteFieldHeader(500, WireType.String, writer);
            var token3 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem3, writer);
            ProtoWriter.EndSubItem(token3, writer);
        }
        else if ((listItem4 = instance as global::NorteNor.FeedbackSubmit) != null)
        {
            ProtoWriter.WriteFieldHeader(600, WireType.String, writer);
            var token4 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem4, writer);
            ProtoWriter.EndSubItem(token4, writer);
        }
        else if ((listItem5 = instance as global::NorteNor.StatisticsListing) != null)
        {
            ProtoWriter.WriteFieldHeader(700, WireType.String, writer);
            var token5 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem5, writer);
            ProtoWriter.EndSubItem(token5, writer);
        }
        else if ((listItem6 = instance as global::NorteNor.FrameDump) != null)
        {
            ProtoWriter.WriteFieldHeader(800, WireType.String, writer);
            var token6 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem6, writer);
            ProtoWriter.EndSubItem(token6, writer);
        }
        else if ((listItem7 = instance as global::NorteNor.Logout) != null)
        {
            ProtoWriter.WriteFieldHeader(900, WireType.String, writer);
            var token7 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem7, writer);
            ProtoWriter.EndSubItem(token7, writer);
        }
        else if ((listItem8 = instance as global::NorteNor.FriendList) != null)
        {
            ProtoWriter.WriteFieldHeader(2100, WireType.String, writer);
            var token8 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem8, writer);
            ProtoWriter.EndSubItem(token8, writer);
        }
        else if ((listItem9 = instance as global::NorteNor.FriendListStatus) != null)
        {
            ProtoWriter.WriteFieldHeader(2200, WireType.String, writer);
            var token9 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem9, writer);
            ProtoWriter.EndSubItem(token9, writer);
        }
        else if ((listItem10 = instance as global::NorteNor.FriendListInvites) != null)
        {
            ProtoWriter.WriteFieldHeader(2300, WireType.String, writer);
            var token10 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem10, writer);
            ProtoWriter.EndSubItem(token10, writer);
        }
        else if ((listItem11 = instance as global::NorteNor.FriendListRequest) != null)
        {
            ProtoWriter.WriteFieldHeader(2400, WireType.String, writer);
            var token11 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem11, writer);
            ProtoWriter.EndSubItem(token11, writer);
        }
        else if ((listItem12 = instance as global::NorteNor.FriendWhisper) != null)
        {
            ProtoWriter.WriteFieldHeader(2500, WireType.String, writer);
            var token12 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem12, writer);
            ProtoWriter.EndSubItem(token12, writer);
        }
        else if ((listItem13 = instance as global::NorteNor.FriendInvite) != null)
        {
            ProtoWriter.WriteFieldHeader(2600, WireType.String, writer);
            var token13 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem13, writer);
            ProtoWriter.EndSubItem(token13, writer);
        }
        else if ((listItem14 = instance as global::NorteNor.MatchmakingSoloStart) != null)
        {
            ProtoWriter.WriteFieldHeader(3400, WireType.String, writer);
            var token14 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem14, writer);
            ProtoWriter.EndSubItem(token14, writer);
        }
        else if ((listItem15 = instance as global::NorteNor.MatchmakingCancel) != null)
        {
            ProtoWriter.WriteFieldHeader(3500, WireType.String, writer);
            var token15 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem15, writer);
            ProtoWriter.EndSubItem(token15, writer);
        }
        else if ((listItem16 = instance as global::NorteNor.MatchmakingStatus) != null)
        {
            ProtoWriter.WriteFieldHeader(3600, WireType.String, writer);
            var token16 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem16, writer);
            ProtoWriter.EndSubItem(token16, writer);
        }
        else if ((listItem17 = instance as global::NorteNor.MatchmakingReconnectBegin) != null)
        {
            ProtoWriter.WriteFieldHeader(3700, WireType.String, writer);
            var token17 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem17, writer);
            ProtoWriter.EndSubItem(token17, writer);
        }
        else if ((listItem18 = instance as global::NorteNor.MatchmakingReconnectEnd) != null)
        {
            ProtoWriter.WriteFieldHeader(3800, WireType.String, writer);
            var token18 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem18, writer);
            ProtoWriter.EndSubItem(token18, writer);
        }
        else if ((listItem19 = instance as global::NorteNor.MatchmakingGroupCreate) != null)
        {
            ProtoWriter.WriteFieldHeader(3900, WireType.String, writer);
            var token19 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem19, writer);
            ProtoWriter.EndSubItem(token19, writer);
        }
        else if ((listItem20 = instance as global::NorteNor.MatchmakingGroupJoin) != null)
        {
            ProtoWriter.WriteFieldHeader(4000, WireType.String, writer);
            var token20 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem20, writer);
            ProtoWriter.EndSubItem(token20, writer);
        }
        else if ((listItem21 = instance as global::NorteNor.MatchmakingGroupLeave) != null)
        {
            ProtoWriter.WriteFieldHeader(4100, WireType.String, writer);
            var token21 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem21, writer);
            ProtoWriter.EndSubItem(token21, writer);
        }
        else if ((listItem22 = instance as global::NorteNor.MatchmakingGroupStart) != null)
        {
            ProtoWriter.WriteFieldHeader(4200, WireType.String, writer);
            var token22 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem22, writer);
            ProtoWriter.EndSubItem(token22, writer);
        }
        else if ((listItem23 = instance as global::NorteNor.MatchmakingGroupInvite) != null)
        {
            ProtoWriter.WriteFieldHeader(4300, WireType.String, writer);
            var token23 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem23, writer);
            ProtoWriter.EndSubItem(token23, writer);
        }
        else if ((listItem24 = instance as global::NorteNor.MatchmakingGroupUpdate) != null)
        {
            ProtoWriter.WriteFieldHeader(4400, WireType.String, writer);
            var token24 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem24, writer);
            ProtoWriter.EndSubItem(token24, writer);
        }
        else if ((listItem25 = instance as global::NorteNor.LobbyMessage) != null)
        {
            ProtoWriter.WriteFieldHeader(5000, WireType.String, writer);
            var token25 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem25, writer);
            ProtoWriter.EndSubItem(token25, writer);
        }
        else if ((listItem26 = instance as global::NorteNor.ChatMessage) != null)
        {
            ProtoWriter.WriteFieldHeader(8000, WireType.String, writer);
            var token26 = ProtoWriter.StartSubItem(null, writer);
            Write(listItem26, writer);
            ProtoWriter.EndSubItem(token26, writer);
        }
        else if (instance.GetType() != typeof(global::NorteNor.Message))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::NorteNor.Message), instance.GetType());
        }

        // Base fields come after the subtype block. A reader that sees field 1 or 2 first must
        // still accept them, since protobuf field order is not fixed.
        int _ResponseKey;
        // Zero is the default, so it is omitted. A reader then cannot tell an explicit ResponseKey
        // of 0 from an absent one; both read back as 0.
        if ((_ResponseKey = instance.ResponseKey) != default(int))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(_ResponseKey, writer);
        }
        int _Rank;
        if ((_Rank = instance.Rank) != default(int))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(_Rank, writer);
        }
    }
}

#endregion
