/*
 * Writes and reads lobby, chat, dialog, keep-alive and listing messages in protobuf wire format,
 * as static members of the ZalmeVex type model. The Write methods, except ChatMessage's, accept
 * only an object of exactly the declared type, and they omit any field whose value is zero, false
 * or null. Most Read methods loop over field headers until the current message or sub-item ends,
 * create their target on the first field, register it with NoteObject and skip field numbers they
 * do not know. Nested messages and array items are wrapped in StartSubItem/EndSubItem on both
 * sides, and each pair must stay around exactly one inner Write or Read. ChatMessage carries its
 * three subtypes as fields 8100, 8200 and 8300, which come before the base fields so that the
 * reader can build the right subtype first.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using NorteNor;

public sealed partial class ZalmeVex : TypeModel {
    /// <summary>
    /// Reads fields 1 to 3 of a LobbyChatMessage into obj, or into a new instance when obj is null.
    /// The loop stops when ReadFieldHeader returns 0, at the end of the stream or of the enclosing
    /// sub-item. A field that appears twice is assigned twice, so the last value wins.
    /// </summary>
    private static NorteNor.LobbyChatMessage Read(NorteNor.LobbyChatMessage obj, ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1: {
                    // The instance is created on the first field and not before. NoteObject
                    // registers it with the reader before any field is stored in it.
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.LobbyChatMessage(); ProtoReader.NoteObject(obj, source); }
                    string tmpret = source.ReadString();
                    // A null result leaves Username as it was instead of clearing a value set by
                    // the caller.
                    if (tmpret != null) obj.Username = tmpret;
                    continue;
                }
                case 2: {
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.LobbyChatMessage(); ProtoReader.NoteObject(obj, source); }
                    string tmpret = source.ReadString();
                    if (tmpret != null) obj.Message = tmpret;
                    continue;
                }
                case 3: {
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.LobbyChatMessage(); ProtoReader.NoteObject(obj, source); }
                    int tmpret = source.ReadInt32();
                    // Rank is assigned unconditionally, so an explicit 0 on the wire overwrites an
                    // earlier value.
                    obj.Rank = tmpret;
                    continue;
                }
                // Unknown field numbers are skipped, so a message that carries extra fields still
                // reads without error.
                default: {
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.LobbyChatMessage(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    continue;
                }
            }
        }
        // An empty message, with no fields at all, still returns a new instance and never null.
        if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.LobbyChatMessage(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// Writes a LobbyGameStarting, which has only a Timer field.
    /// </summary>
    private static void Write(NorteNor.LobbyGameStarting obj, ProtoBuf.ProtoWriter dest) {
        // A derived type throws here before anything is written, so no partial output is left in
        // dest.
        if (!object.ReferenceEquals(obj.GetType(), typeof(NorteNor.LobbyGameStarting))) TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.LobbyGameStarting), obj.GetType());
        int val_Timer = obj.Timer;
        // A Timer of 0 is not written. The message is then empty, and the reader leaves Timer at
        // the value a new instance holds.
        if (val_Timer != 0) {
            // Variant encoding with WriteInt32 makes small positive timers one or two bytes long,
            // while a negative value takes ten bytes.
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(val_Timer, dest);
        }
    }

    /// <summary>
    /// Reads the single Timer field and skips any other field.
    /// </summary>
    private static NorteNor.LobbyGameStarting Read(NorteNor.LobbyGameStarting obj, ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1: {
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.LobbyGameStarting(); ProtoReader.NoteObject(obj, source); }
                    int tmpret = source.ReadInt32();
                    obj.Timer = tmpret;
                    continue;
                }
                default: {
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.LobbyGameStarting(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    continue;
                }
            }
        }
        if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.LobbyGameStarting(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// Writes a LobbyGameRunning as an endpoint string (field 1) and an arena number (field 2),
    /// omitting a null string and a zero arena.
    /// </summary>
    private static void Write(NorteNor.LobbyGameRunning obj, ProtoBuf.ProtoWriter dest) {
        if (!object.ReferenceEquals(obj.GetType(), typeof(NorteNor.LobbyGameRunning))) TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.LobbyGameRunning), obj.GetType());
        string val_PublicEndPoint = obj.PublicEndPoint;
        if (val_PublicEndPoint != null) {
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(val_PublicEndPoint, dest);
        }
        int val_Arena = obj.Arena;
        if (val_Arena != 0) {
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(val_Arena, dest);
        }
    }

    /// <summary>
    /// Reads fields 1 and 2 in whatever order they appear. A repeated field overwrites the earlier
    /// value.
    /// </summary>
    private static NorteNor.LobbyGameRunning Read(NorteNor.LobbyGameRunning obj, ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1: {
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.LobbyGameRunning(); ProtoReader.NoteObject(obj, source); }
                    string tmpret = source.ReadString();
                    // A null read keeps any PublicEndPoint that the caller's object already holds.
                    if (tmpret != null) obj.PublicEndPoint = tmpret;
                    continue;
                }
                case 2: {
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.LobbyGameRunning(); ProtoReader.NoteObject(obj, source); }
                    int tmpret = source.ReadInt32();
                    obj.Arena = tmpret;
                    continue;
                }
                default: {
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.LobbyGameRunning(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    continue;
                }
            }
        }
        if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.LobbyGameRunning(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// Writes a LobbyReadyCheck. Field 1 holds Ready and field 2 holds Timer.
    /// </summary>
    private static void Write(NorteNor.LobbyReadyCheck obj, ProtoBuf.ProtoWriter dest) {
        if (!object.ReferenceEquals(obj.GetType(), typeof(NorteNor.LobbyReadyCheck))) TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.LobbyReadyCheck), obj.GetType());
        bool val_Ready = obj.Ready;
        // Only true is written. A false Ready produces no field 1, and the reader then keeps the
        // instance's own value.
        if (val_Ready) {
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteBoolean(val_Ready, dest);
        }
        int val_Timer = obj.Timer;
        if (val_Timer != 0) {
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(val_Timer, dest);
        }
    }

    /// <summary>
    /// Reads Ready and Timer. An instance with Ready false and Timer 0 gives an empty message, and
    /// reading it back runs only the final null check.
    /// </summary>
    private static NorteNor.LobbyReadyCheck Read(NorteNor.LobbyReadyCheck obj, ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1: {
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.LobbyReadyCheck(); ProtoReader.NoteObject(obj, source); }
                    bool tmpret = source.ReadBoolean();
                    obj.Ready = tmpret;
                    continue;
                }
                case 2: {
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.LobbyReadyCheck(); ProtoReader.NoteObject(obj, source); }
                    int tmpret = source.ReadInt32();
                    obj.Timer = tmpret;
                    continue;
                }
                default: {
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.LobbyReadyCheck(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    continue;
                }
            }
        }
        if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.LobbyReadyCheck(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// Writes a LobbyError as its message string in field 1, or as an empty message when Message is
    /// null.
    /// </summary>
    private static void Write(NorteNor.LobbyError obj, ProtoBuf.ProtoWriter dest) {
        if (!object.ReferenceEquals(obj.GetType(), typeof(NorteNor.LobbyError))) TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.LobbyError), obj.GetType());
        string val_Message = obj.Message;
        if (val_Message != null) {
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(val_Message, dest);
        }
    }

    /// <summary>
    /// Reads field 1 into Message and skips everything else.
    /// </summary>
    private static NorteNor.LobbyError Read(NorteNor.LobbyError obj, ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1: {
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.LobbyError(); ProtoReader.NoteObject(obj, source); }
                    string tmpret = source.ReadString();
                    if (tmpret != null) obj.Message = tmpret;
                    continue;
                }
                default: {
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.LobbyError(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    continue;
                }
            }
        }
        if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.LobbyError(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// Writes a ChatMessage or one of its three subtypes. The subtype's own fields go first, inside
    /// a length-prefixed block under 8100, 8200 or 8300, and the base fields Channel and
    /// MemberCount follow at the outer level.
    /// </summary>
    private static void Write(NorteNor.ChatMessage obj, ProtoBuf.ProtoWriter dest) {
        // Only one branch is taken, so each object produces at most one subtype block.
        if ((obj is NorteNor.ChatMessageUser)) {
            var tmp = ((NorteNor.ChatMessageUser)(obj));
            // The String wire type is the protobuf length-delimited type, which the sub-item
            // framing needs for the nested block.
            ProtoWriter.WriteFieldHeader(8100, global::ProtoBuf.WireType.String, dest);
            // A null object is passed here while the item calls below pass the item, which the
            // writer checks for recursion. In both cases the call frames a length prefix around
            // what Write(tmp) emits.
            var tmpToken = ProtoWriter.StartSubItem(null, dest);
            Write(tmp, dest);
            ProtoWriter.EndSubItem(tmpToken, dest);
        }
        else if ((obj is NorteNor.ChatMessageJoin)) {
            var tmp = ((NorteNor.ChatMessageJoin)(obj));
            ProtoWriter.WriteFieldHeader(8200, global::ProtoBuf.WireType.String, dest);
            var tmpToken = ProtoWriter.StartSubItem(null, dest);
            Write(tmp, dest);
            ProtoWriter.EndSubItem(tmpToken, dest);
        }
        else if ((obj is NorteNor.ChatMessageLeave)) {
            var tmp = ((NorteNor.ChatMessageLeave)(obj));
            ProtoWriter.WriteFieldHeader(8300, global::ProtoBuf.WireType.String, dest);
            var tmpToken = ProtoWriter.StartSubItem(null, dest);
            Write(tmp, dest);
            ProtoWriter.EndSubItem(tmpToken, dest);
        }
        else if (!object.ReferenceEquals(obj.GetType(), typeof(NorteNor.ChatMessage))) TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.ChatMessage), obj.GetType());
        // Example: a ChatMessageUser with Channel "c" and MemberCount 3 is written as field 8100
        // holding its user fields, then field 1 "c", then field 2 3.
        string val_Channel = obj.Channel;
        if (val_Channel != null) {
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(val_Channel, dest);
        }
        int val_MemberCount = obj.MemberCount;
        if (val_MemberCount != 0) {
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(val_MemberCount, dest);
        }
    }

    /// <summary>
    /// Reads a ChatMessage. This reader never creates a base ChatMessage itself: either the caller
    /// passes one in, or a subtype field (8100, 8200 or 8300) creates the subtype instance that the
    /// base fields then fill.
    /// </summary>
    private static NorteNor.ChatMessage Read(NorteNor.ChatMessage obj, ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1: {
                    // A base field that arrives while obj is still null cannot be stored, so it
                    // throws. This is why the writer puts the subtype block first.
                    if (object.ReferenceEquals(obj, null)) {
                        TypeModel.ThrowCannotCreateInstance(typeof(NorteNor.ChatMessage));
                    }
                    string tmpret = source.ReadString();
                    if (tmpret != null) obj.Channel = tmpret;
                    continue;
                }
                case 2: {
                    if (object.ReferenceEquals(obj, null)) {
                        TypeModel.ThrowCannotCreateInstance(typeof(NorteNor.ChatMessage));
                    }
                    int tmpret = source.ReadInt32();
                    obj.MemberCount = tmpret;
                    continue;
                }
                case 8100: {
                    // If obj already exists as some other type, a new ChatMessageUser is created
                    // and Merge carries obj's current values into it, so base fields read earlier
                    // are kept.
                    if ((!object.ReferenceEquals(obj, null)) && (!(obj is NorteNor.ChatMessageUser))) { var tmpNew = new NorteNor.ChatMessageUser(); ProtoReader.NoteObject(tmpNew, source); obj = (NorteNor.ChatMessage)ProtoReader.Merge(source, obj, tmpNew); }
                    // When obj is null the cast gives null, and Read(ChatMessageUser) then creates
                    // the instance.
                    var tmp = ((NorteNor.ChatMessageUser)(obj));
                    var tmpToken = ProtoReader.StartSubItem(source);
                    // obj is replaced with the returned subtype instance, so fields 1 and 2 that
                    // follow are stored on it.
                    obj = Read(tmp, source);
                    ProtoReader.EndSubItem(tmpToken, source);
                    continue;
                }
                case 8200: {
                    // Same switch to a new instance as for 8100, here for ChatMessageJoin.
                    if ((!object.ReferenceEquals(obj, null)) && (!(obj is NorteNor.ChatMessageJoin))) { var tmpNew = new NorteNor.ChatMessageJoin(); ProtoReader.NoteObject(tmpNew, source); obj = (NorteNor.ChatMessage)ProtoReader.Merge(source, obj, tmpNew); }
                    var tmp = ((NorteNor.ChatMessageJoin)(obj));
                    var tmpToken = ProtoReader.StartSubItem(source);
                    obj = Read(tmp, source);
                    ProtoReader.EndSubItem(tmpToken, source);
                    continue;
                }
                case 8300: {
                    // Same switch to a new instance as for 8100, here for ChatMessageLeave.
                    if ((!object.ReferenceEquals(obj, null)) && (!(obj is NorteNor.ChatMessageLeave))) { var tmpNew = new NorteNor.ChatMessageLeave(); ProtoReader.NoteObject(tmpNew, source); obj = (NorteNor.ChatMessage)ProtoReader.Merge(source, obj, tmpNew); }
                    var tmp = ((NorteNor.ChatMessageLeave)(obj));
                    var tmpToken = ProtoReader.StartSubItem(source);
                    obj = Read(tmp, source);
                    ProtoReader.EndSubItem(tmpToken, source);
                    continue;
                }
                default: {
                    // Even an unknown field throws when there is no object yet, instead of being
                    // skipped silently.
                    if (object.ReferenceEquals(obj, null)) {
                        TypeModel.ThrowCannotCreateInstance(typeof(NorteNor.ChatMessage));
                    }
                    source.SkipField();
                    continue;
                }
            }
        }
        // Input with no fields and no caller object throws instead of returning null.
        if (object.ReferenceEquals(obj, null)) {
            TypeModel.ThrowCannotCreateInstance(typeof(NorteNor.ChatMessage));
        }
        return obj;
    }

    /// <summary>
    /// Writes the fields of a ChatMessageUser inside the 8100 block: Username, Message and Rank as
    /// fields 1, 2 and 3. Null strings and a zero Rank are left out.
    /// </summary>
    private static void Write(NorteNor.ChatMessageUser obj, ProtoBuf.ProtoWriter dest) {
        if (!object.ReferenceEquals(obj.GetType(), typeof(NorteNor.ChatMessageUser))) TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.ChatMessageUser), obj.GetType());
        string val_Username = obj.Username;
        if (val_Username != null) {
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(val_Username, dest);
        }
        string val_Message = obj.Message;
        if (val_Message != null) {
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(val_Message, dest);
        }
        int val_Rank = obj.Rank;
        if (val_Rank != 0) {
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(val_Rank, dest);
        }
    }

    /// <summary>
    /// Reads the ChatMessageUser fields inside its sub-item. When the ChatMessage reader passes
    /// null, the first field creates the instance.
    /// </summary>
    private static NorteNor.ChatMessageUser Read(NorteNor.ChatMessageUser obj, ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1: {
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.ChatMessageUser(); ProtoReader.NoteObject(obj, source); }
                    string tmpret = source.ReadString();
                    if (tmpret != null) obj.Username = tmpret;
                    continue;
                }
                case 2: {
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.ChatMessageUser(); ProtoReader.NoteObject(obj, source); }
                    string tmpret = source.ReadString();
                    if (tmpret != null) obj.Message = tmpret;
                    continue;
                }
                case 3: {
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.ChatMessageUser(); ProtoReader.NoteObject(obj, source); }
                    int tmpret = source.ReadInt32();
                    obj.Rank = tmpret;
                    continue;
                }
                default: {
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.ChatMessageUser(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    continue;
                }
            }
        }
        // An empty 8100 block still gives a ChatMessageUser, so the subtype is kept even without
        // user fields.
        if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.ChatMessageUser(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// ChatMessageJoin has no fields of its own. The 8200 block it sits in is written with a length
    /// of zero, and the subtype is carried only by that field number.
    /// </summary>
    private static void Write(NorteNor.ChatMessageJoin obj, ProtoBuf.ProtoWriter dest) {
        if (!object.ReferenceEquals(obj.GetType(), typeof(NorteNor.ChatMessageJoin))) TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.ChatMessageJoin), obj.GetType());
    }

    /// <summary>
    /// Skips every field inside the block but creates the instance on the first field or, for an
    /// empty block, after the loop.
    /// </summary>
    private static NorteNor.ChatMessageJoin Read(NorteNor.ChatMessageJoin obj, ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.ChatMessageJoin(); ProtoReader.NoteObject(obj, source); }
            source.SkipField();
        }
        if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.ChatMessageJoin(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// Like ChatMessageJoin, it writes nothing beyond the type check, and field 8300 alone marks
    /// the subtype.
    /// </summary>
    private static void Write(NorteNor.ChatMessageLeave obj, ProtoBuf.ProtoWriter dest) {
        if (!object.ReferenceEquals(obj.GetType(), typeof(NorteNor.ChatMessageLeave))) TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.ChatMessageLeave), obj.GetType());
    }

    /// <summary>
    /// Consumes and skips any fields in the block and always returns an instance.
    /// </summary>
    private static NorteNor.ChatMessageLeave Read(NorteNor.ChatMessageLeave obj, ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.ChatMessageLeave(); ProtoReader.NoteObject(obj, source); }
            source.SkipField();
        }
        if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.ChatMessageLeave(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// Writes a Dialog as its message string (field 1) and its mode (field 2).
    /// </summary>
    private static void Write(NorteNor.Dialog obj, ProtoBuf.ProtoWriter dest) {
        if (!object.ReferenceEquals(obj.GetType(), typeof(NorteNor.Dialog))) TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.Dialog), obj.GetType());
        string val_Message = obj.Message;
        if (val_Message != null) {
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(val_Message, dest);
        }
        NorteNor.DialogModes val_Mode = obj.Mode;
        // The default (0) is not written. A missing field 2 reads back as default(DialogModes).
        if (val_Mode != (NorteNor.DialogModes)0) {
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            // Each value 0 to 2 is written as its own number. Any value outside these three throws
            // instead of writing an unknown number.
            switch (val_Mode) {
                case (NorteNor.DialogModes)0:
                    ProtoWriter.WriteInt32(0, dest);
                    break;
                case (NorteNor.DialogModes)1:
                    ProtoWriter.WriteInt32(1, dest);
                    break;
                case (NorteNor.DialogModes)2:
                    ProtoWriter.WriteInt32(2, dest);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(dest, val_Mode);
                    break;
            }
        }
    }

    /// <summary>
    /// Reads a Dialog. The mode is checked against the three known values before it is stored.
    /// </summary>
    private static NorteNor.Dialog Read(NorteNor.Dialog obj, ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1: {
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.Dialog(); ProtoReader.NoteObject(obj, source); }
                    string tmpret = source.ReadString();
                    if (tmpret != null) obj.Message = tmpret;
                    continue;
                }
                case 2: {
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.Dialog(); ProtoReader.NoteObject(obj, source); }
                    // The raw number is mapped case by case. For example, 1 gives (DialogModes)1,
                    // while 5 reaches ThrowEnumException and the whole read fails instead of
                    // storing an unknown mode.
                    int tmp = source.ReadInt32();
                    NorteNor.DialogModes mode = default(NorteNor.DialogModes);
                    switch (tmp) {
                        case 0:
                            mode = (NorteNor.DialogModes)0;
                            break;
                        case 1:
                            mode = (NorteNor.DialogModes)1;
                            break;
                        case 2:
                            mode = (NorteNor.DialogModes)2;
                            break;
                        default:
                            source.ThrowEnumException(typeof(NorteNor.DialogModes), tmp);
                            break;
                    }
                    // This line is reached only for 0, 1 or 2, because the default case throws
                    // first.
                    obj.Mode = mode;
                    continue;
                }
                default: {
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.Dialog(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    continue;
                }
            }
        }
        if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.Dialog(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// KeepAlive has no fields, so only the type check runs and the message body is empty.
    /// </summary>
    private static void Write(NorteNor.KeepAlive obj, ProtoBuf.ProtoWriter dest) {
        if (!object.ReferenceEquals(obj.GetType(), typeof(NorteNor.KeepAlive))) TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.KeepAlive), obj.GetType());
    }

    /// <summary>
    /// Any fields present are skipped. The result is a KeepAlive instance whether the body is empty
    /// or not.
    /// </summary>
    private static NorteNor.KeepAlive Read(NorteNor.KeepAlive obj, ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.KeepAlive(); ProtoReader.NoteObject(obj, source); }
            source.SkipField();
        }
        if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.KeepAlive(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// Writes each News element as its own field 1, framed as a sub-item. A null array writes
    /// nothing.
    /// </summary>
    private static void Write(NorteNor.NewsListing obj, ProtoBuf.ProtoWriter dest) {
        if (!object.ReferenceEquals(obj.GetType(), typeof(NorteNor.NewsListing))) TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.NewsListing), obj.GetType());
        NorteNor.News[] val_News = obj.News;
        if (val_News != null) {
            foreach (NorteNor.News item in val_News) {
                // Null elements are dropped, so [a, null, b] is written, and read back, as two
                // items.
                if (item != null) {
                    ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    var tmpToken = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(tmpToken, dest);
                }
            }
        }
    }

    /// <summary>
    /// Reads a NewsListing. Each run of field 1 entries is appended to whatever News array obj
    /// already holds.
    /// </summary>
    private static NorteNor.NewsListing Read(NorteNor.NewsListing obj, ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1: {
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.NewsListing(); ProtoReader.NoteObject(obj, source); }
                    // The old array is kept aside so that its items come before the new ones in
                    // the merged result.
                    NorteNor.News[] oldNews = obj.News;
                    List<NorteNor.News> tmp = new List<NorteNor.News>();
                    // The field number is stored so that TryReadFieldHeader consumes only further
                    // headers with the same number. A different number ends the do-loop and is
                    // handled by the outer while.
                    int num_1 = source.FieldNumber;
                    do {
                        var tmpToken = ProtoReader.StartSubItem(source);
                        // Passing null makes the News reader create a new element for each entry.
                        // The element is not merged into an existing one.
                        NorteNor.News item = Read((NorteNor.News)null, source);
                        ProtoReader.EndSubItem(tmpToken, source);
                        tmp.Add(item);
                    } while (source.TryReadFieldHeader(num_1));
                    // Example: an existing array of 2 and 3 new entries give a merged array of 5.
                    // The old items sit at indexes 0 to 1 and the new ones at 2 to 4.
                    int length = (oldNews != null) ? (oldNews.Length) : (0);
                    NorteNor.News[] merged = new NorteNor.News[length + tmp.Count];
                    if (length != 0) {
                        oldNews.CopyTo(merged, 0);
                    }
                    // If field 1 entries appear again later, split by other fields, the next pass
                    // appends them to this merged array in the same way.
                    tmp.CopyTo(merged, length);
                    if (merged != null) obj.News = merged;
                    continue;
                }
                default: {
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.NewsListing(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    continue;
                }
            }
        }
        if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.NewsListing(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// Writes each non-null Notice as its own field 1 sub-item. Null elements are dropped and a
    /// null array writes nothing.
    /// </summary>
    private static void Write(NorteNor.NoticeListing obj, ProtoBuf.ProtoWriter dest) {
        if (!object.ReferenceEquals(obj.GetType(), typeof(NorteNor.NoticeListing))) TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.NoticeListing), obj.GetType());
        NorteNor.Notice[] val_Notices = obj.Notices;
        if (val_Notices != null) {
            foreach (NorteNor.Notice item in val_Notices) {
                if (item != null) {
                    ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    var tmpToken = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(tmpToken, dest);
                }
            }
        }
    }

    /// <summary>
    /// Reads a NoticeListing by appending each run of field 1 entries to the existing Notices
    /// array, as the NewsListing reader does.
    /// </summary>
    private static NorteNor.NoticeListing Read(NorteNor.NoticeListing obj, ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1: {
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.NoticeListing(); ProtoReader.NoteObject(obj, source); }
                    NorteNor.Notice[] oldNotices = obj.Notices;
                    List<NorteNor.Notice> tmp = new List<NorteNor.Notice>();
                    // The field number is kept for TryReadFieldHeader, which stops the loop at the
                    // first header with any other number.
                    int num_1 = source.FieldNumber;
                    do {
                        var tmpToken = ProtoReader.StartSubItem(source);
                        NorteNor.Notice item = Read((NorteNor.Notice)null, source);
                        ProtoReader.EndSubItem(tmpToken, source);
                        tmp.Add(item);
                    } while (source.TryReadFieldHeader(num_1));
                    // A null or empty old array gives length 0, so the merged array holds only the
                    // newly read notices.
                    int length = (oldNotices != null) ? (oldNotices.Length) : (0);
                    NorteNor.Notice[] merged = new NorteNor.Notice[length + tmp.Count];
                    if (length != 0) {
                        oldNotices.CopyTo(merged, 0);
                    }
                    tmp.CopyTo(merged, length);
                    if (merged != null) obj.Notices = merged;
                    continue;
                }
                default: {
                    if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.NoticeListing(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    continue;
                }
            }
        }
        if (object.ReferenceEquals(obj, null)) { obj = new NorteNor.NoticeListing(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// Writes a FeedbackSubmit with its Feedback as a nested message in field 1. A null Feedback
    /// produces an empty message.
    /// </summary>
    private static void Write(NorteNor.FeedbackSubmit obj, ProtoBuf.ProtoWriter dest) {
        if (!object.ReferenceEquals(obj.GetType(), typeof(NorteNor.FeedbackSubmit))) TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.FeedbackSubmit), obj.GetType());
        NorteNor.Feedback val_Feedback = obj.Feedback;
        if (val_Feedback != null) {
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            // Passing val_Feedback to StartSubItem, and not null, lets the writer detect the
            // object when it is already being written.
            var tmpToken = ProtoWriter.StartSubItem(val_Feedback, dest);
            Write(val_Feedback, dest);
            ProtoWriter.EndSubItem(tmpToken, dest);
        }
    }
}
