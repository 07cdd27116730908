/*
 * Maps 24 tkd types to integer keys. Through Serialize and Deserialize, each key goes to a
 * type-specific Write or Read that encodes the members as protobuf fields with protobuf-net's
 * ProtoWriter and ProtoReader. Nested members and each array element are written as
 * length-delimited sub-items between StartSubItem and EndSubItem. They are read back by recursing
 * into the matching Read overload between the reader's own StartSubItem and EndSubItem, so the
 * order Start, nested call, End must hold on both sides. Enum members pass through switches that
 * list every accepted number, and Write throws on a value missing from its switch just as Read
 * does. The static knownTypes table is the only shared state, and its keys must match the case
 * labels of both dispatch switches.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using global::System.Reflection;

/// <summary>
/// A precompiled TypeModel with a Write/Read pair for each tkd type, selected by the key
/// from knownTypes. Members holding their default are not written. Reads merge into the object
/// passed in, append repeated fields, and throw on enum numbers that have no case.
/// </summary>
public sealed class TkdSerializer : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Keys 0 to 23 follow the ordinal order of the type names. Each key must equal the case label
    /// that handles the same type in Serialize and in Deserialize, or a value would be cast to the
    /// wrong type. The initial capacity 24 equals the number of entries. Lookup is by exact Type,
    /// so a class derived from one of these types finds no entry and GetKeyImpl reports -1 for it.
    /// </summary>
    private static readonly Dictionary<System.Type, int> knownTypes = new Dictionary<System.Type, int>(24){
        { typeof(global::tkd.Anim), 0 },
        { typeof(global::tkd.AnimBone), 1 },
        { typeof(global::tkd.AnimFrame), 2 },
        { typeof(global::tkd.AnimFrameMode), 3 },
        { typeof(global::tkd.Avatar), 4 },
        { typeof(global::tkd.AvatarCollider), 5 },
        { typeof(global::tkd.AvatarColliderMode), 6 },
        { typeof(global::tkd.ColliderType), 7 },
        { typeof(global::tkd.Keyframe), 8 },
        { typeof(global::tkd.Move), 9 },
        { typeof(global::tkd.MoveButton), 10 },
        { typeof(global::tkd.MoveModifiers), 11 },
        { typeof(global::tkd.MoveModifiersGroup), 12 },
        { typeof(global::tkd.MoveRef), 13 },
        { typeof(global::tkd.MoveType), 14 },
        { typeof(global::tkd.Real2), 15 },
        { typeof(global::tkd.Real3), 16 },
        { typeof(global::tkd.Real4), 17 },
        { typeof(global::tkd.RealNumber), 18 },
        { typeof(global::tkd.Rect), 19 },
        { typeof(global::tkd.RectCollider), 20 },
        { typeof(global::tkd.RectCorners), 21 },
        { typeof(global::tkd.SimulationPhase), 22 },
        { typeof(global::tkd.StaminaConfig), 23 }
    };
    
    /// <summary>
    /// Returns a new array with the old elements first and the newly read ones after them. The
    /// snapshot array itself is left as it was, so several batches of one repeated field add up
    /// instead of replacing each other. Example: snapshot {a, b, c} and items [d, e] give existing
    /// = 3 and a 5-slot result, with a b c at indexes 0 to 2 and d e at 3 and 4. A null snapshot
    /// counts as length 0, so the result is just the new items.
    /// </summary>
    private static T[] AppendItems<T>(T[] snapshot, List<T> items)
    {
        int existing = snapshot == null ? 0 : snapshot.Length;
        var result = new T[existing + items.Count];
        // The guard covers both a null and an empty snapshot, so CopyTo is never called on null.
        if(existing != 0) snapshot.CopyTo(result, 0);
        // items is never empty here: every caller's do-while loop adds one element before
        // TryReadFieldHeader is first checked.
        items.CopyTo(result, existing);
        return result;
    }

    /// <summary>
    /// Emits fields 1, 2, 3, 5, 21, 22 and 23, in that order. Numbers 4 and 6 to 20 are never
    /// produced here, and Read skips them if present. The int and bool members are compared with
    /// their type's default, so a zero or false member leaves no bytes at all.
    /// </summary>
    private static void Write(global::tkd.Anim obj, ProtoBuf.ProtoWriter writer)
    {
        // The test is on the exact runtime type, so an instance of any class derived from Anim
        // reaches ThrowUnexpectedSubtype before anything is written. A null obj also fails on this
        // line, because GetType is called on it.
        if(((((object)obj).GetType()) != (typeof(global::tkd.Anim)))) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tkd.Anim), ((object)obj).GetType());
        var name = obj.name;
        if(name!= null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
        var frames = obj.frames;
        // A null frames array and an empty one both emit nothing for field 2, and the reader
        // cannot tell the two apart.
        if(frames!= null)
        {
            // Every element gets its own field-2 header and length-delimited body, so the list is
            // not packed. Three frames give three separate field-2 records, in array order.
            foreach(var __item in frames)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                // The nested Write fills the body between these two calls, and EndSubItem
                // completes its length prefix, which is what lets the reader bound the nested
                // Read.
                var __token = ProtoWriter.StartSubItem(null, writer);
                Write(__item, writer);
                ProtoWriter.EndSubItem(__token, writer);
            }
        }
        // @_ is the C# verbatim form of the member name _. It goes out as field 3 only when
        // non-zero. A negative value is still a varint, which the protobuf encoding sign-extends
        // to ten bytes.
        var @_ = obj._;
        if(@_!=default(int))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(@_, writer);
        }
        var defaultCollider = obj.defaultCollider;
        // false is the default and is not written, so only true produces field 5, encoded as
        // varint 1.
        if(defaultCollider!=default(bool))
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(defaultCollider, writer);
        }
        var activeFeets = obj.activeFeets;
        if(activeFeets!=default(int))
        {
            ProtoWriter.WriteFieldHeader(21, WireType.Variant, writer);
            ProtoWriter.WriteInt32(activeFeets, writer);
        }
        var trailFrameStart = obj.trailFrameStart;
        if(trailFrameStart!=default(int))
        {
            ProtoWriter.WriteFieldHeader(22, WireType.Variant, writer);
            ProtoWriter.WriteInt32(trailFrameStart, writer);
        }
        var trailFrameEnd = obj.trailFrameEnd;
        if(trailFrameEnd!=default(int))
        {
            ProtoWriter.WriteFieldHeader(23, WireType.Variant, writer);
            ProtoWriter.WriteInt32(trailFrameEnd, writer);
        }
    }
    /// <summary>
    /// Consumes field headers until ReadFieldHeader returns 0, which happens at the end of the
    /// stream or at the end of the sub-item the caller opened. Each case first makes sure obj
    /// exists, so if the caller passed null, whatever field arrives first, known or unknown,
    /// creates and notes a new Anim. An empty message reaches the check after the loop instead, so
    /// the result is never null.
    /// </summary>
    private static global::tkd.Anim Read(global::tkd.Anim obj, ProtoBuf.ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                default:
                {
                    // Unknown numbers, such as 4 or anything from 6 to 20, are skipped by their
                    // wire type rather than rejected, after obj has been created.
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Anim(), reader);
                    reader.SkipField();
                    break;
                }
                case 1:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Anim(), reader);
                    var name = reader.ReadString();
                    // A null result leaves the earlier name in place instead of clearing it.
                    if(name != null) obj.name = name;
                    break;
                }
                case 2:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Anim(), reader);
                    var snapshot = obj.frames;
                    var items = new List<global::tkd.AnimFrame>();
                    // fieldNumber is kept so that TryReadFieldHeader continues only while the next
                    // header is again 2. Example: headers 2, 2, 1, 2 read two frames in this
                    // batch, then the name, then one more frame in a second batch. AppendItems
                    // places that frame after the first two, giving three frames in all.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        // The token brackets one element, so the nested Read stops at that
                        // element's length and not at the end of the Anim.
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Each element starts from default(AnimFrame), never from an entry already
                        // in frames, so existing elements stay as they are and are not merged with
                        // new data.
                        items.Add(Read(default(global::tkd.AnimFrame), reader));
                        ProtoReader.EndSubItem(token, reader);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    obj.frames = AppendItems(snapshot, items);
                    break;
                }
                case 3:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Anim(), reader);
                    // If field 3 appears twice in one message the later value wins, and a value
                    // read here replaces whatever obj held before.
                    obj._ = reader.ReadInt32();
                    break;
                }
                case 5:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Anim(), reader);
                    obj.defaultCollider = reader.ReadBoolean();
                    break;
                }
                case 21:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Anim(), reader);
                    obj.activeFeets = reader.ReadInt32();
                    break;
                }
                case 22:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Anim(), reader);
                    obj.trailFrameStart = reader.ReadInt32();
                    break;
                }
                case 23:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Anim(), reader);
                    obj.trailFrameEnd = reader.ReadInt32();
                    break;
                }
            }
        }
        if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Anim(), reader);
        return obj;
    }
    
    /// <summary>
    /// This type has no subtype check, and its Read has no NoteObject: Read fills in the caller's
    /// value and returns it.
    /// </summary>
    private static void Write(global::tkd.AnimBone obj, ProtoBuf.ProtoWriter writer)
    {
        // No default check comes before these three members, so position, rotation and
        // positionRoot are written on every call. Each becomes a length-delimited sub-item holding
        // whatever its own Write overload emits, so a member whose contents are all defaults still
        // costs a header byte and a zero length byte.
        var position = obj.position;
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        // null is passed as the instance; of the sub-items in this file, only staminaConfig is
        // started with its object.
        var token_position = ProtoWriter.StartSubItem(null, writer);
        Write(position, writer);
        ProtoWriter.EndSubItem(token_position, writer);
        var rotation = obj.rotation;
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        var token_rotation = ProtoWriter.StartSubItem(null, writer);
        Write(rotation, writer);
        ProtoWriter.EndSubItem(token_rotation, writer);
        var positionRoot = obj.positionRoot;
        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        var token_positionRoot = ProtoWriter.StartSubItem(null, writer);
        Write(positionRoot, writer);
        ProtoWriter.EndSubItem(token_positionRoot, writer);
    }
    /// <summary>
    /// Starts from obj's current position, rotation and positionRoot. A member missing from the
    /// data keeps the value obj already had, and a present one is merged over it. Each nested
    /// Read's return value is stored back into the member, so the outcome does not depend on
    /// whether that Read changed its argument in place.
    /// </summary>
    private static global::tkd.AnimBone Read(global::tkd.AnimBone obj, ProtoBuf.ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                default:
                {
                    reader.SkipField();
                    break;
                }
                case 1:
                {
                    var value = obj.position;
                    // StartSubItem reads the length prefix of field 1 and limits the nested Read
                    // to that many bytes. EndSubItem returns the reader to the enclosing message's
                    // limit, so this loop can carry on with field 2 or 3.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj.position = newValue;
                    break;
                }
                case 2:
                {
                    var value = obj.rotation;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj.rotation = newValue;
                    break;
                }
                case 3:
                {
                    var value = obj.positionRoot;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj.positionRoot = newValue;
                    break;
                }
            }
        }
        return obj;
    }
    
    /// <summary>
    /// Writes mode as field 1, bones as repeated field 3 and colliders as repeated field 4. Number
    /// 2 is never produced, and a reader that meets one skips it.
    /// </summary>
    private static void Write(global::tkd.AnimFrame obj, ProtoBuf.ProtoWriter writer)
    {
        var mode = obj.mode;
        // Only a non-default mode reaches the switch. A value matching none of the three cases
        // throws through ThrowEnumException after field 1's header has already gone to the writer,
        // so the output is left unfinished.
        if(mode!=default(global::tkd.AnimFrameMode))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            switch (mode)
            {
                default: ProtoWriter.ThrowEnumException(writer, mode); break;
                case global::tkd.AnimFrameMode.Windup: ProtoWriter.WriteInt32((int) 0, writer); break;
                case (global::tkd.AnimFrameMode)1: ProtoWriter.WriteInt32((int) 1, writer); break;
                case (global::tkd.AnimFrameMode)2: ProtoWriter.WriteInt32((int) 2, writer); break;
            }
        }
        var bones = obj.bones;
        if(bones!= null)
        {
            // Bones go out in array order, one field-3 record per element; a null or empty array
            // writes none.
            foreach(var __item in bones)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                var __token = ProtoWriter.StartSubItem(null, writer);
                Write(__item, writer);
                ProtoWriter.EndSubItem(__token, writer);
            }
        }
        var colliders = obj.colliders;
        if(colliders!= null)
        {
            // Colliders are framed the same way as field 4, each through Write(RectCollider),
            // which always emits its rect and rotation.
            foreach(var __item in colliders)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                var __token = ProtoWriter.StartSubItem(null, writer);
                Write(__item, writer);
                ProtoWriter.EndSubItem(__token, writer);
            }
        }
    }
    /// <summary>
    /// Unlike Read(Anim), there is no null check and no NoteObject. obj is used as given, members
    /// missing from the data keep their values, and the method returns obj after the last field.
    /// </summary>
    private static global::tkd.AnimFrame Read(global::tkd.AnimFrame obj, ProtoBuf.ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                default:
                {
                    reader.SkipField();
                    break;
                }
                case 1:
                {
                    global::tkd.AnimFrameMode typed_value;
                    // raw_value is the varint from the wire and is mapped to the enum only through
                    // the listed cases. Any other number throws through ThrowEnumException. The
                    // default assignment after that call is there because the C#
                    // definite-assignment rule needs typed_value set on every path.
                    int raw_value = reader.ReadInt32();
                    switch(raw_value)
                    {
                        default:
                            reader.ThrowEnumException(typeof(global::tkd.AnimFrameMode), raw_value); typed_value = default(global::tkd.AnimFrameMode); break;
                        case (int)global::tkd.AnimFrameMode.Windup :
                            typed_value = global::tkd.AnimFrameMode.Windup; break;
                        case (int)1:
                            typed_value = (global::tkd.AnimFrameMode)1; break;
                        case (int)2:
                            typed_value = (global::tkd.AnimFrameMode)2; break;
                    }
                    // Assigned only after the switch, so a number that throws leaves obj.mode as
                    // it was.
                    obj.mode = typed_value;
                    break;
                }
                case 3:
                {
                    var snapshot = obj.bones;
                    var items = new List<global::tkd.AnimBone>();
                    // Bones use the same batching as frames in Read(Anim): consecutive field-3
                    // elements form one batch, and a later run of field 3 is appended after it.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        items.Add(Read(default(global::tkd.AnimBone), reader));
                        ProtoReader.EndSubItem(token, reader);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    obj.bones = AppendItems(snapshot, items);
                    break;
                }
                case 4:
                {
                    var snapshot = obj.colliders;
                    var items = new List<global::tkd.RectCollider>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Each collider starts from default(RectCollider), so its type keeps
                        // default(ColliderType) unless field 2 is present in that element.
                        items.Add(Read(default(global::tkd.RectCollider), reader));
                        ProtoReader.EndSubItem(token, reader);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    obj.colliders = AppendItems(snapshot, items);
                    break;
                }
            }
        }
        return obj;
    }
    /// <summary>
    /// Reached through key 3 in Serialize, when an AnimFrameMode is itself the value being
    /// serialized. Unlike the member path in Write(AnimFrame), there is no default check, so field
    /// 1 is written for every accepted value, the default included.
    /// </summary>
    private static void Write(global::tkd.AnimFrameMode obj, ProtoBuf.ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch(obj)
        {
            default:
                ProtoWriter.ThrowEnumException(writer, obj);
                break;
            case global::tkd.AnimFrameMode.Windup :
                ProtoWriter.WriteInt32(0, writer);
                break;
            case (global::tkd.AnimFrameMode)1 :
                ProtoWriter.WriteInt32(1, writer);
                break;
            case (global::tkd.AnimFrameMode)2 :
                ProtoWriter.WriteInt32(2, writer);
                break;
        }
    }
    /// <summary>
    /// Reads one Int32 at the reader's current position and returns the matching value. Numbers
    /// outside the three cases throw.
    /// </summary>
    private static global::tkd.AnimFrameMode Read(global::tkd.AnimFrameMode obj, ProtoBuf.ProtoReader reader)
    {
        global::tkd.AnimFrameMode result_value;
        int raw_value = reader.ReadInt32();
        switch(raw_value)
        {
            default:
                reader.ThrowEnumException(typeof(global::tkd.AnimFrameMode), raw_value);
                result_value = default(global::tkd.AnimFrameMode);
                break;
            case (int)global::tkd.AnimFrameMode.Windup :
                result_value = global::tkd.AnimFrameMode.Windup;
                break;
            case (int)1:
                result_value = (global::tkd.AnimFrameMode)1;
                break;
            case (int)2:
                result_value = (global::tkd.AnimFrameMode)2;
                break;
        }
        return result_value;
    }
    
    /// <summary>
    /// Emits fields 1 to 7 and then 10; numbers 8 and 9 are never produced. The exact-type check
    /// comes first, so a derived instance or a null obj fails before any byte is written.
    /// </summary>
    private static void Write(global::tkd.Avatar obj, ProtoBuf.ProtoWriter writer)
    {
        if(((((object)obj).GetType()) != (typeof(global::tkd.Avatar)))) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tkd.Avatar), ((object)obj).GetType());
        var moveRefs = obj.moveRefs;
        if(moveRefs!= null)
        {
            foreach(var __item in moveRefs)
            {
                // Each MoveRef element is a separate field-1 sub-item written through
                // Write(MoveRef), which emits only the name.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                var __token = ProtoWriter.StartSubItem(null, writer);
                Write(__item, writer);
                ProtoWriter.EndSubItem(__token, writer);
            }
        }
        var colliders = obj.colliders;
        if(colliders!= null)
        {
            foreach(var __item in colliders)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                var __token = ProtoWriter.StartSubItem(null, writer);
                Write(__item, writer);
                ProtoWriter.EndSubItem(__token, writer);
            }
        }
        var name = obj.name;
        if(name!= null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
        // Bones are strings and need no sub-item, since a string field is already
        // length-delimited.
        var bones = obj.bones;
        if(bones!= null)
        {
            foreach(var __item in bones)
            {
                // A null entry is skipped. So {"a", null, "b"} is written as two field-4 records
                // and read back as {"a", "b"}, with later indexes shifted down by one.
                if(__item!= null)
                {
                    ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                    ProtoWriter.WriteString(__item, writer);
                }
            }
        }
        // A zero speed is not written, and a reader then leaves its own forwardSpeed or
        // backwardSpeed unchanged.
        var forwardSpeed = obj.forwardSpeed;
        if(forwardSpeed!=default(int))
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(forwardSpeed, writer);
        }
        var backwardSpeed = obj.backwardSpeed;
        if(backwardSpeed!=default(int))
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(backwardSpeed, writer);
        }
        var staminaConfig = obj.staminaConfig;
        // The only single nested member in this file that is checked for null before writing. When
        // it is null, field 7 is absent and Read leaves staminaConfig as the target had it.
        if(staminaConfig!= null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            // Write(StaminaConfig) repeats the exact-type check, so a subclass of StaminaConfig
            // fails here even inside an Avatar that passed its own check.
            var token_staminaConfig = ProtoWriter.StartSubItem(staminaConfig, writer);
            Write(staminaConfig, writer);
            ProtoWriter.EndSubItem(token_staminaConfig, writer);
        }
        var defaultBodyCollider = obj.defaultBodyCollider;
        // defaultBodyCollider has no null or default check and is always written last, as field
        // 10, through Write(RectCollider).
        ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
        var token_defaultBodyCollider = ProtoWriter.StartSubItem(null, writer);
        Write(defaultBodyCollider, writer);
        ProtoWriter.EndSubItem(token_defaultBodyCollider, writer);
    }
    /// <summary>
    /// A null obj becomes a new noted Avatar at the first field of any number, as in Read(Anim), or
    /// after the loop for an empty message. Fields 8 and 9, and any other number not listed, fall
    /// to the default case and are skipped.
    /// </summary>
    private static global::tkd.Avatar Read(global::tkd.Avatar obj, ProtoBuf.ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                default:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Avatar(), reader);
                    reader.SkipField();
                    break;
                }
                case 1:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Avatar(), reader);
                    var snapshot = obj.moveRefs;
                    var items = new List<global::tkd.MoveRef>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        items.Add(Read(default(global::tkd.MoveRef), reader));
                        ProtoReader.EndSubItem(token, reader);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    obj.moveRefs = AppendItems(snapshot, items);
                    break;
                }
                case 2:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Avatar(), reader);
                    var snapshot = obj.colliders;
                    var items = new List<global::tkd.AvatarCollider>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        items.Add(Read(default(global::tkd.AvatarCollider), reader));
                        ProtoReader.EndSubItem(token, reader);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    obj.colliders = AppendItems(snapshot, items);
                    break;
                }
                case 3:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Avatar(), reader);
                    var name = reader.ReadString();
                    if(name != null) obj.name = name;
                    break;
                }
                case 4:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Avatar(), reader);
                    var snapshot = obj.bones;
                    var items = new List<string>();
                    // Strings are read without a sub-item token, because ReadString consumes its
                    // own length prefix. The loop continues only while the next header is again
                    // field 4, and each batch is appended after the bones already present.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        items.Add(reader.ReadString());
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    obj.bones = AppendItems(snapshot, items);
                    break;
                }
                case 5:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Avatar(), reader);
                    obj.forwardSpeed = reader.ReadInt32();
                    break;
                }
                case 6:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Avatar(), reader);
                    obj.backwardSpeed = reader.ReadInt32();
                    break;
                }
                case 7:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Avatar(), reader);
                    // The existing config, if any, is handed to Read(StaminaConfig) and filled in
                    // place, so fields absent from this sub-item keep their old values. When it is
                    // null, Read creates a new one. The result is stored only when it is non-null.
                    var value = obj.staminaConfig;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    global::tkd.StaminaConfig typed_obj = newValue;
                    if(typed_obj != null)  obj.staminaConfig = typed_obj ;
                    break;
                }
                case 10:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Avatar(), reader);
                    // Stored without a null test, unlike staminaConfig above, and merged from the
                    // current defaultBodyCollider as the starting value.
                    var value = obj.defaultBodyCollider;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    global::tkd.RectCollider typed_obj = newValue;
                    obj.defaultBodyCollider = typed_obj;
                    break;
                }
            }
        }
        if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Avatar(), reader);
        return obj;
    }
    
    /// <summary>
    /// No subtype check and no null handling. Only name, bone and mode may be skipped; offset and
    /// radius are always written.
    /// </summary>
    private static void Write(global::tkd.AvatarCollider obj, ProtoBuf.ProtoWriter writer)
    {
        var name = obj.name;
        if(name!= null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
        var bone = obj.bone;
        // bone goes out only when non-zero; a reader then keeps its previous bone.
        if(bone!=default(int))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(bone, writer);
        }
        var offset = obj.offset;
        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        var token_offset = ProtoWriter.StartSubItem(null, writer);
        Write(offset, writer);
        ProtoWriter.EndSubItem(token_offset, writer);
        var radius = obj.radius;
        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
        var token_radius = ProtoWriter.StartSubItem(null, writer);
        Write(radius, writer);
        ProtoWriter.EndSubItem(token_radius, writer);
        var mode = obj.mode;
        // The mode switch knows only Attack and (AvatarColliderMode)1. Any other non-default value
        // throws once field 5's header is written.
        if(mode!=default(global::tkd.AvatarColliderMode))
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            switch (mode)
            {
                default: ProtoWriter.ThrowEnumException(writer, mode); break;
                case global::tkd.AvatarColliderMode.Attack: ProtoWriter.WriteInt32((int) 0, writer); break;
                case (global::tkd.AvatarColliderMode)1: ProtoWriter.WriteInt32((int) 1, writer); break;
            }
        }
    }
    /// <summary>
    /// Same in-place style as Read(AnimBone): no NoteObject and no null check, and members absent
    /// from the data keep obj's values. offset and radius are merged by their own Read overloads
    /// and then stored back.
    /// </summary>
    private static global::tkd.AvatarCollider Read(global::tkd.AvatarCollider obj, ProtoBuf.ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                default:
                {
                    reader.SkipField();
                    break;
                }
                case 1:
                {
                    var name = reader.ReadString();
                    if(name != null) obj.name = name;
                    break;
                }
                case 2:
                {
                    obj.bone = reader.ReadInt32();
                    break;
                }
                case 3:
                {
                    var value = obj.offset;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj.offset = newValue;
                    break;
                }
                case 4:
                {
                    var value = obj.radius;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj.radius = newValue;
                    break;
                }
                case 5:
                {
                    global::tkd.AvatarColliderMode typed_value;
                    // Only the two listed numbers map. Anything else throws and leaves obj.mode
                    // unchanged, since the assignment comes after the switch.
                    int raw_value = reader.ReadInt32();
                    switch(raw_value)
                    {
                        default:
                            reader.ThrowEnumException(typeof(global::tkd.AvatarColliderMode), raw_value); typed_value = default(global::tkd.AvatarColliderMode); break;
                        case (int)global::tkd.AvatarColliderMode.Attack :
                            typed_value = global::tkd.AvatarColliderMode.Attack; break;
                        case (int)1:
                            typed_value = (global::tkd.AvatarColliderMode)1; break;
                    }
                    obj.mode = typed_value;
                    break;
                }
            }
        }
        return obj;
    }
    /// <summary>
    /// Reached through key 6. Field 1 is written even for the default value, and a value outside
    /// the two cases throws after the header is out.
    /// </summary>
    private static void Write(global::tkd.AvatarColliderMode obj, ProtoBuf.ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch(obj)
        {
            default:
                ProtoWriter.ThrowEnumException(writer, obj);
                break;
            case global::tkd.AvatarColliderMode.Attack :
                ProtoWriter.WriteInt32(0, writer);
                break;
            case (global::tkd.AvatarColliderMode)1 :
                ProtoWriter.WriteInt32(1, writer);
                break;
        }
    }
    /// <summary>
    /// Accepts exactly two numbers, (int)Attack and 1; anything else throws through
    /// ThrowEnumException.
    /// </summary>
    private static global::tkd.AvatarColliderMode Read(global::tkd.AvatarColliderMode obj, ProtoBuf.ProtoReader reader)
    {
        global::tkd.AvatarColliderMode result_value;
        int raw_value = reader.ReadInt32();
        switch(raw_value)
        {
            default:
                reader.ThrowEnumException(typeof(global::tkd.AvatarColliderMode), raw_value);
                result_value = default(global::tkd.AvatarColliderMode);
                break;
            case (int)global::tkd.AvatarColliderMode.Attack :
                result_value = global::tkd.AvatarColliderMode.Attack;
                break;
            case (int)1:
                result_value = (global::tkd.AvatarColliderMode)1;
                break;
        }
        return result_value;
    }
    
    /// <summary>
    /// Used as a root value through key 7. The wire number is the enum's own number (0 Body, 1 HitBox,
    /// 2 AttackBox).
    /// </summary>
    private static void Write(global::tkd.ColliderType obj, ProtoBuf.ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch(obj)
        {
            default:
                ProtoWriter.ThrowEnumException(writer, obj);
                break;
            case global::tkd.ColliderType.Body :
                ProtoWriter.WriteInt32(0, writer);
                break;
            case (global::tkd.ColliderType)1 :
                ProtoWriter.WriteInt32(1, writer);
                break;
            case (global::tkd.ColliderType)2 :
                ProtoWriter.WriteInt32(2, writer);
                break;
        }
    }
    /// <summary>
    /// Accepts the numbers 0, 1 and 2 and throws on anything else.
    /// </summary>
    private static global::tkd.ColliderType Read(global::tkd.ColliderType obj, ProtoBuf.ProtoReader reader)
    {
        global::tkd.ColliderType result_value;
        int raw_value = reader.ReadInt32();
        switch(raw_value)
        {
            default:
                reader.ThrowEnumException(typeof(global::tkd.ColliderType), raw_value);
                result_value = default(global::tkd.ColliderType);
                break;
            case (int)global::tkd.ColliderType.Body :
                result_value = global::tkd.ColliderType.Body;
                break;
            case (int)1 :
                result_value = (global::tkd.ColliderType)1;
                break;
            case (int)2 :
                result_value = (global::tkd.ColliderType)2;
                break;
        }
        return result_value;
    }
    /// <summary>
    /// The four float members go out as fixed 32-bit little-endian values of four bytes each, and
    /// tangentMode as a varint. The test against default(float) uses ==, so -0.0f counts as zero,
    /// is not written, and reads back as whatever the target held. NaN never equals 0, so it is
    /// always written.
    /// </summary>
    private static void Write(global::tkd.Keyframe obj, ProtoBuf.ProtoWriter writer)
    {
        var inTangent = obj.inTangent;
        if(inTangent!=default(float))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(inTangent, writer);
        }
        var outTangent = obj.outTangent;
        if(outTangent!=default(float))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(outTangent, writer);
        }
        var tangentMode = obj.tangentMode;
        if(tangentMode!=default(int))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tangentMode, writer);
        }
        var time = obj.time;
        if(time!=default(float))
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(time, writer);
        }
        var value = obj.value;
        if(value!=default(float))
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(value, writer);
        }
    }
    /// <summary>
    /// Same in-place pattern with no null check; if one field number arrives twice, the second
    /// value wins. Elements read for Move start from default(Keyframe), so a field missing from an
    /// element leaves that member at its default.
    /// </summary>
    private static global::tkd.Keyframe Read(global::tkd.Keyframe obj, ProtoBuf.ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                default:
                {
                    reader.SkipField();
                    break;
                }
                case 1:
                {
                    obj.inTangent = reader.ReadSingle();
                    break;
                }
                case 2:
                {
                    obj.outTangent = reader.ReadSingle();
                    break;
                }
                case 3:
                {
                    obj.tangentMode = reader.ReadInt32();
                    break;
                }
                case 4:
                {
                    obj.time = reader.ReadSingle();
                    break;
                }
                case 5:
                {
                    obj.value = reader.ReadSingle();
                    break;
                }
            }
        }
        return obj;
    }
    /// <summary>
    /// Emits fields 1 to 21, then 30 and 31, in number order. The five modifier groups, fields 17
    /// to 21, are written unconditionally, so even a Move with nothing else set produces those five
    /// sub-items.
    /// </summary>
    private static void Write(global::tkd.Move obj, ProtoBuf.ProtoWriter writer)
    {
        if(((((object)obj).GetType()) != (typeof(global::tkd.Move)))) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tkd.Move), ((object)obj).GetType());
        var name = obj.name;
        if(name!= null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
        var type = obj.type;
        if(type!=default(global::tkd.MoveType))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            // Besides Idle, the numeric cases are 1 to 10, 12 and 14 to 20, with 11 and 13 not
            // listed. A non-default type matching no case throws after field 2's header is
            // written.
            switch (type)
            {
                default: ProtoWriter.ThrowEnumException(writer, type); break;
                case global::tkd.MoveType.Idle: ProtoWriter.WriteInt32((int) 0, writer); break;
                case (global::tkd.MoveType)1: ProtoWriter.WriteInt32((int) 1, writer); break;
                case (global::tkd.MoveType)2: ProtoWriter.WriteInt32((int) 2, writer); break;
                case (global::tkd.MoveType)3: ProtoWriter.WriteInt32((int) 3, writer); break;
                case (global::tkd.MoveType)4: ProtoWriter.WriteInt32((int) 4, writer); break;
                case (global::tkd.MoveType)5: ProtoWriter.WriteInt32((int) 5, writer); break;
                case (global::tkd.MoveType)6: ProtoWriter.WriteInt32((int) 6, writer); break;
                case (global::tkd.MoveType)7: ProtoWriter.WriteInt32((int) 7, writer); break;
                case (global::tkd.MoveType)8: ProtoWriter.WriteInt32((int) 8, writer); break;
                case (global::tkd.MoveType)9: ProtoWriter.WriteInt32((int) 9, writer); break;
                case (global::tkd.MoveType)10: ProtoWriter.WriteInt32((int) 10, writer); break;
                case (global::tkd.MoveType)12: ProtoWriter.WriteInt32((int) 12, writer); break;
                case (global::tkd.MoveType)14: ProtoWriter.WriteInt32((int) 14, writer); break;
                case (global::tkd.MoveType)15: ProtoWriter.WriteInt32((int) 15, writer); break;
                case (global::tkd.MoveType)16: ProtoWriter.WriteInt32((int) 16, writer); break;
                case (global::tkd.MoveType)17: ProtoWriter.WriteInt32((int) 17, writer); break;
                case (global::tkd.MoveType)18: ProtoWriter.WriteInt32((int) 18, writer); break;
                case (global::tkd.MoveType)19: ProtoWriter.WriteInt32((int) 19, writer); break;
                case (global::tkd.MoveType)20: ProtoWriter.WriteInt32((int) 20, writer); break;
            }
        }
        var button = obj.button;
        // Only a non-default button is written, and its switch accepts None, 1 and 2.
        if(button!=default(global::tkd.MoveButton))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            switch (button)
            {
                default: ProtoWriter.ThrowEnumException(writer, button); break;
                case global::tkd.MoveButton.None: ProtoWriter.WriteInt32((int) 0, writer); break;
                case (global::tkd.MoveButton)1: ProtoWriter.WriteInt32((int) 1, writer); break;
                case (global::tkd.MoveButton)2: ProtoWriter.WriteInt32((int) 2, writer); break;
            }
        }
        var animRefs = obj.animRefs;
        if(animRefs!= null)
        {
            foreach(var __item in animRefs)
            {
                // Null names are dropped as in Avatar.bones, so a null entry in animRefs shifts
                // every later index down by one after a round trip.
                if(__item!= null)
                {
                    ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                    ProtoWriter.WriteString(__item, writer);
                }
            }
        }
        // Each int below is skipped at zero, pushback at 250. On read, a skipped field leaves the
        // target's value as it was.
        var framesFeint = obj.framesFeint;
        if(framesFeint!=default(int))
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(framesFeint, writer);
        }
        var framesTech = obj.framesTech;
        if(framesTech!=default(int))
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(framesTech, writer);
        }
        var framesContinue = obj.framesContinue;
        if(framesContinue!=default(int))
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt32(framesContinue, writer);
        }
        var staminaTemporary = obj.staminaTemporary;
        if(staminaTemporary!=default(int))
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt32(staminaTemporary, writer);
        }
        var staminaPermanent = obj.staminaPermanent;
        if(staminaPermanent!=default(int))
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32(staminaPermanent, writer);
        }
        var points = obj.points;
        if(points!=default(int))
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteInt32(points, writer);
        }
        var forward = obj.forward;
        if(forward!=default(bool))
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(forward, writer);
        }
        var backward = obj.backward;
        if(backward!=default(bool))
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(backward, writer);
        }
        var movement = obj.movement;
        if(movement!=default(int))
        {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
            ProtoWriter.WriteInt32(movement, writer);
        }
        var movementCurve = obj.movementCurve;
        // Every element is a sub-item even when its contents write nothing. An element whose own
        // Write emits no field still leaves a field-14 header and a zero length, so it survives
        // the round trip as a default element instead of vanishing.
        if(movementCurve!= null)
        {
            foreach(var __item in movementCurve)
            {
                ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
                var __token = ProtoWriter.StartSubItem(null, writer);
                Write(__item, writer);
                ProtoWriter.EndSubItem(__token, writer);
            }
        }
        // movementKeyframes go out as repeated field 15, each element through Write(Keyframe).
        var movementKeyframes = obj.movementKeyframes;
        if(movementKeyframes!= null)
        {
            foreach(var __item in movementKeyframes)
            {
                ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
                var __token = ProtoWriter.StartSubItem(null, writer);
                Write(__item, writer);
                ProtoWriter.EndSubItem(__token, writer);
            }
        }
        var pushback = obj.pushback;
        // A pushback of 0 is written here as field 16 with value 0, since only 250 is skipped.
        if(pushback!=250)
        {
            ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
            ProtoWriter.WriteInt32(pushback, writer);
        }
        // onHit, onBlockCorrect, onBlockWrong, onMiss and onBlockNeutral take fields 17 to 21 in
        // that order. Each always carries its attacker and target sub-items.
        var onHit = obj.onHit;
        ProtoWriter.WriteFieldHeader(17, WireType.String, writer);
        var token_onHit = ProtoWriter.StartSubItem(null, writer);
        Write(onHit, writer);
        ProtoWriter.EndSubItem(token_onHit, writer);
        var onBlockCorrect = obj.onBlockCorrect;
        ProtoWriter.WriteFieldHeader(18, WireType.String, writer);
        var token_onBlockCorrect = ProtoWriter.StartSubItem(null, writer);
        Write(onBlockCorrect, writer);
        ProtoWriter.EndSubItem(token_onBlockCorrect, writer);
        var onBlockWrong = obj.onBlockWrong;
        ProtoWriter.WriteFieldHeader(19, WireType.String, writer);
        var token_onBlockWrong = ProtoWriter.StartSubItem(null, writer);
        Write(onBlockWrong, writer);
        ProtoWriter.EndSubItem(token_onBlockWrong, writer);
        var onMiss = obj.onMiss;
        ProtoWriter.WriteFieldHeader(20, WireType.String, writer);
        var token_onMiss = ProtoWriter.StartSubItem(null, writer);
        Write(onMiss, writer);
        ProtoWriter.EndSubItem(token_onMiss, writer);
        var onBlockNeutral = obj.onBlockNeutral;
        ProtoWriter.WriteFieldHeader(21, WireType.String, writer);
        var token_onBlockNeutral = ProtoWriter.StartSubItem(null, writer);
        Write(onBlockNeutral, writer);
        ProtoWriter.EndSubItem(token_onBlockNeutral, writer);
        var powerId = obj.powerId;
        // powerId and powerCost use fields 30 and 31; numbers 22 to 29 are never produced.
        if(powerId!=default(int))
        {
            ProtoWriter.WriteFieldHeader(30, WireType.Variant, writer);
            ProtoWriter.WriteInt32(powerId, writer);
        }
        var powerCost = obj.powerCost;
        if(powerCost!=default(int))
        {
            ProtoWriter.WriteFieldHeader(31, WireType.Variant, writer);
            ProtoWriter.WriteInt32(powerCost, writer);
        }
    }
    /// <summary>
    /// A null obj is created and noted at the first field or after the loop, as in Read(Anim).
    /// Field numbers 22 to 29, and anything above 31, are skipped.
    /// </summary>
    private static global::tkd.Move Read(global::tkd.Move obj, ProtoBuf.ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                default:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
                    reader.SkipField();
                    break;
                }
                case 1:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
                    var name = reader.ReadString();
                    if(name != null) obj.name = name;
                    break;
                }
                case 2:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
                    // A number matching none of the listed cases throws before obj.type is
                    // touched. The value is assigned only after the switch completes.
                    global::tkd.MoveType typed_value;
                    int raw_value = reader.ReadInt32();
                    switch(raw_value)
                    {
                        default:
                            reader.ThrowEnumException(typeof(global::tkd.MoveType), raw_value); typed_value = default(global::tkd.MoveType); break;
                        case (int)global::tkd.MoveType.Idle :
                            typed_value = global::tkd.MoveType.Idle; break;
                        case (int)1:
                            typed_value = (global::tkd.MoveType)1; break;
                        case (int)2:
                            typed_value = (global::tkd.MoveType)2; break;
                        case (int)3:
                            typed_value = (global::tkd.MoveType)3; break;
                        case (int)4:
                            typed_value = (global::tkd.MoveType)4; break;
                        case (int)5:
                            typed_value = (global::tkd.MoveType)5; break;
                        case (int)6:
                            typed_value = (global::tkd.MoveType)6; break;
                        case (int)7:
                            typed_value = (global::tkd.MoveType)7; break;
                        case (int)8:
                            typed_value = (global::tkd.MoveType)8; break;
                        case (int)9:
                            typed_value = (global::tkd.MoveType)9; break;
                        case (int)10:
                            typed_value = (global::tkd.MoveType)10; break;
                        case (int)12:
                            typed_value = (global::tkd.MoveType)12; break;
                        case (int)14:
                            typed_value = (global::tkd.MoveType)14; break;
                        case (int)15:
                            typed_value = (global::tkd.MoveType)15; break;
                        case (int)16:
                            typed_value = (global::tkd.MoveType)16; break;
                        case (int)17:
                            typed_value = (global::tkd.MoveType)17; break;
                        case (int)18:
                            typed_value = (global::tkd.MoveType)18; break;
                        case (int)19:
                            typed_value = (global::tkd.MoveType)19; break;
                        case (int)20:
                            typed_value = (global::tkd.MoveType)20; break;
                    }
                    obj.type = typed_value;
                    break;
                }
                case 3:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
                    global::tkd.MoveButton typed_value;
                    int raw_value = reader.ReadInt32();
                    switch(raw_value)
                    {
                        default:
                            reader.ThrowEnumException(typeof(global::tkd.MoveButton), raw_value); typed_value = default(global::tkd.MoveButton); break;
                        case (int)global::tkd.MoveButton.None :
                            typed_value = global::tkd.MoveButton.None; break;
                        case (int)1:
                            typed_value = (global::tkd.MoveButton)1; break;
                        case (int)2:
                            typed_value = (global::tkd.MoveButton)2; break;
                    }
                    obj.button = typed_value;
                    break;
                }
                case 4:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
                    var snapshot = obj.animRefs;
                    var items = new List<string>();
                    // animRefs strings are collected in batches of consecutive field-4 headers,
                    // and each batch is appended after the names already present.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        items.Add(reader.ReadString());
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    obj.animRefs = AppendItems(snapshot, items);
                    break;
                }
                case 5:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
                    obj.framesFeint = reader.ReadInt32();
                    break;
                }
                case 6:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
                    obj.framesTech = reader.ReadInt32();
                    break;
                }
                case 7:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
                    obj.framesContinue = reader.ReadInt32();
                    break;
                }
                case 8:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
                    obj.staminaTemporary = reader.ReadInt32();
                    break;
                }
                case 9:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
                    obj.staminaPermanent = reader.ReadInt32();
                    break;
                }
                case 10:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
                    obj.points = reader.ReadInt32();
                    break;
                }
                case 11:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
                    obj.forward = reader.ReadBoolean();
                    break;
                }
                case 12:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
                    obj.backward = reader.ReadBoolean();
                    break;
                }
                case 13:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
                    obj.movement = reader.ReadInt32();
                    break;
                }
                case 14:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
                    // Each curve element starts from default(RealNumber), so an empty field-14
                    // body becomes a default element.
                    var snapshot = obj.movementCurve;
                    var items = new List<global::tkd.RealNumber>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        items.Add(Read(default(global::tkd.RealNumber), reader));
                        ProtoReader.EndSubItem(token, reader);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    obj.movementCurve = AppendItems(snapshot, items);
                    break;
                }
                case 15:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
                    var snapshot = obj.movementKeyframes;
                    var items = new List<global::tkd.Keyframe>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        items.Add(Read(default(global::tkd.Keyframe), reader));
                        ProtoReader.EndSubItem(token, reader);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    obj.movementKeyframes = AppendItems(snapshot, items);
                    break;
                }
                case 16:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
                    obj.pushback = reader.ReadInt32();
                    break;
                }
                case 17:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
                    // The current group is passed to Read(MoveModifiersGroup) as the starting
                    // value, so an attacker or target absent from this sub-item keeps what obj
                    // had. The result is stored back without a null test.
                    var value = obj.onHit;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    global::tkd.MoveModifiersGroup typed_obj = newValue;
                    obj.onHit = typed_obj;
                    break;
                }
                case 18:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
                    var value = obj.onBlockCorrect;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    global::tkd.MoveModifiersGroup typed_obj = newValue;
                    obj.onBlockCorrect = typed_obj;
                    break;
                }
                case 19:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
                    var value = obj.onBlockWrong;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    global::tkd.MoveModifiersGroup typed_obj = newValue;
                    obj.onBlockWrong = typed_obj;
                    break;
                }
                case 20:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
                    var value = obj.onMiss;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    global::tkd.MoveModifiersGroup typed_obj = newValue;
                    obj.onMiss = typed_obj;
                    break;
                }
                case 21:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
                    var value = obj.onBlockNeutral;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    global::tkd.MoveModifiersGroup typed_obj = newValue;
                    obj.onBlockNeutral = typed_obj;
                    break;
                }
                case 30:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
                    obj.powerId = reader.ReadInt32();
                    break;
                }
                case 31:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
                    obj.powerCost = reader.ReadInt32();
                    break;
                }
            }
        }
        if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.Move(), reader);
        return obj;
    }
    /// <summary>
    /// Reached through key 10. There is no default check, so field 1 is written for None as well as
    /// for 1 and 2.
    /// </summary>
    private static void Write(global::tkd.MoveButton obj, ProtoBuf.ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch(obj)
        {
            default:
                ProtoWriter.ThrowEnumException(writer, obj);
                break;
            case global::tkd.MoveButton.None :
                ProtoWriter.WriteInt32(0, writer);
                break;
            case (global::tkd.MoveButton)1 :
                ProtoWriter.WriteInt32(1, writer);
                break;
            case (global::tkd.MoveButton)2 :
                ProtoWriter.WriteInt32(2, writer);
                break;
        }
    }
    /// <summary>
    /// Maps the wire number through the cases None, 1 and 2 and throws on any other number.
    /// </summary>
    private static global::tkd.MoveButton Read(global::tkd.MoveButton obj, ProtoBuf.ProtoReader reader)
    {
        global::tkd.MoveButton result_value;
        int raw_value = reader.ReadInt32();
        switch(raw_value)
        {
            default:
                reader.ThrowEnumException(typeof(global::tkd.MoveButton), raw_value);
                result_value = default(global::tkd.MoveButton);
                break;
            case (int)global::tkd.MoveButton.None :
                result_value = global::tkd.MoveButton.None;
                break;
            case (int)1:
                result_value = (global::tkd.MoveButton)1;
                break;
            case (int)2:
                result_value = (global::tkd.MoveButton)2;
                break;
        }
        return result_value;
    }
    
    /// <summary>
    /// Five int members as fields 1 to 5, each skipped when zero. A MoveModifiers with all members
    /// zero writes an empty body, though inside a group that still leaves the group's field header
    /// and a zero length.
    /// </summary>
    private static void Write(global::tkd.MoveModifiers obj, ProtoBuf.ProtoWriter writer)
    {
        var frames = obj.frames;
        if(frames!=default(int))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(frames, writer);
        }
        var stun = obj.stun;
        if(stun!=default(int))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(stun, writer);
        }
        var pushback = obj.pushback;
        if(pushback!=default(int))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(pushback, writer);
        }
        var stamina = obj.stamina;
        if(stamina!=default(int))
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(stamina, writer);
        }
        var power = obj.power;
        if(power!=default(int))
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(power, writer);
        }
    }
    /// <summary>
    /// Same in-place pattern. A field repeated in one message overwrites, and members absent from
    /// the data keep obj's values, which inside a group are the ones already held by attacker or
    /// target.
    /// </summary>
    private static global::tkd.MoveModifiers Read(global::tkd.MoveModifiers obj, ProtoBuf.ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                default:
                {
                    reader.SkipField();
                    break;
                }
                case 1:
                {
                    obj.frames = reader.ReadInt32();
                    break;
                }
                case 2:
                {
                    obj.stun = reader.ReadInt32();
                    break;
                }
                case 3:
                {
                    obj.pushback = reader.ReadInt32();
                    break;
                }
                case 4:
                {
                    obj.stamina = reader.ReadInt32();
                    break;
                }
                case 5:
                {
                    obj.power = reader.ReadInt32();
                    break;
                }
            }
        }
        return obj;
    }
    /// <summary>
    /// attacker and target are always written, as fields 1 and 2, each as a MoveModifiers sub-item
    /// even when all five of its ints are zero.
    /// </summary>
    private static void Write(global::tkd.MoveModifiersGroup obj, ProtoBuf.ProtoWriter writer)
    {
        var attacker = obj.attacker;
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        var token_attacker = ProtoWriter.StartSubItem(null, writer);
        Write(attacker, writer);
        ProtoWriter.EndSubItem(token_attacker, writer);
        var target = obj.target;
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        var token_target = ProtoWriter.StartSubItem(null, writer);
        Write(target, writer);
        ProtoWriter.EndSubItem(token_target, writer);
    }
    /// <summary>
    /// Merges each side into the group's current attacker or target and stores the returned value
    /// back, so a side absent from the data is kept.
    /// </summary>
    private static global::tkd.MoveModifiersGroup Read(global::tkd.MoveModifiersGroup obj, ProtoBuf.ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                default:
                {
                    reader.SkipField();
                    break;
                }
                case 1:
                {
                    var value = obj.attacker;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj.attacker = newValue;
                    break;
                }
                case 2:
                {
                    var value = obj.target;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj.target = newValue;
                    break;
                }
            }
        }
        return obj;
    }
    /// <summary>
    /// Only name is stored. A null name gives an empty body, and reading that back into
    /// default(MoveRef) leaves name at that default.
    /// </summary>
    private static void Write(global::tkd.MoveRef obj, ProtoBuf.ProtoWriter writer)
    {
        var name = obj.name;
        if(name!= null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
    }
    /// <summary>
    /// A null string from ReadString keeps the old name; any field other than 1 is skipped.
    /// </summary>
    private static global::tkd.MoveRef Read(global::tkd.MoveRef obj, ProtoBuf.ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                default:
                {
                    reader.SkipField();
                    break;
                }
                case 1:
                {
                    var name = reader.ReadString();
                    if(name != null) obj.name = name;
                    break;
                }
            }
        }
        return obj;
    }
    /// <summary>
    /// Reached through key 14. Field 1 is written for every accepted value, Idle included, and the
    /// cases are the same as in Write(Move), so a value without a case throws here too.
    /// </summary>
    private static void Write(global::tkd.MoveType obj, ProtoBuf.ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch(obj)
        {
            default:
                ProtoWriter.ThrowEnumException(writer, obj);
                break;
            case global::tkd.MoveType.Idle :
                ProtoWriter.WriteInt32(0, writer);
                break;
            case (global::tkd.MoveType)1 :
                ProtoWriter.WriteInt32(1, writer);
                break;
            case (global::tkd.MoveType)2 :
                ProtoWriter.WriteInt32(2, writer);
                break;
            case (global::tkd.MoveType)3 :
                ProtoWriter.WriteInt32(3, writer);
                break;
            case (global::tkd.MoveType)4 :
                ProtoWriter.WriteInt32(4, writer);
                break;
            case (global::tkd.MoveType)5 :
                ProtoWriter.WriteInt32(5, writer);
                break;
            case (global::tkd.MoveType)6 :
                ProtoWriter.WriteInt32(6, writer);
                break;
            case (global::tkd.MoveType)7 :
                ProtoWriter.WriteInt32(7, writer);
                break;
            case (global::tkd.MoveType)8 :
                ProtoWriter.WriteInt32(8, writer);
                break;
            case (global::tkd.MoveType)9 :
                ProtoWriter.WriteInt32(9, writer);
                break;
            case (global::tkd.MoveType)10 :
                ProtoWriter.WriteInt32(10, writer);
                break;
            case (global::tkd.MoveType)12 :
                ProtoWriter.WriteInt32(12, writer);
                break;
            case (global::tkd.MoveType)14 :
                ProtoWriter.WriteInt32(14, writer);
                break;
            case (global::tkd.MoveType)15 :
                ProtoWriter.WriteInt32(15, writer);
                break;
            case (global::tkd.MoveType)16 :
                ProtoWriter.WriteInt32(16, writer);
                break;
            case (global::tkd.MoveType)17 :
                ProtoWriter.WriteInt32(17, writer);
                break;
            case (global::tkd.MoveType)18 :
                ProtoWriter.WriteInt32(18, writer);
                break;
            case (global::tkd.MoveType)19 :
                ProtoWriter.WriteInt32(19, writer);
                break;
            case (global::tkd.MoveType)20 :
                ProtoWriter.WriteInt32(20, writer);
                break;
        }
    }
    /// <summary>
    /// Accepts (int)Idle, 1 to 10, 12 and 14 to 20; any other number throws through
    /// ThrowEnumException.
    /// </summary>
    private static global::tkd.MoveType Read(global::tkd.MoveType obj, ProtoBuf.ProtoReader reader)
    {
        global::tkd.MoveType result_value;
        int raw_value = reader.ReadInt32();
        switch(raw_value)
        {
            default:
                reader.ThrowEnumException(typeof(global::tkd.MoveType), raw_value);
                result_value = default(global::tkd.MoveType);
                break;
            case (int)global::tkd.MoveType.Idle :
                result_value = global::tkd.MoveType.Idle;
                break;
            case (int)1:
                result_value = (global::tkd.MoveType)1;
                break;
            case (int)2:
                result_value = (global::tkd.MoveType)2;
                break;
            case (int)3:
                result_value = (global::tkd.MoveType)3;
                break;
            case (int)4:
                result_value = (global::tkd.MoveType)4;
                break;
            case (int)5:
                result_value = (global::tkd.MoveType)5;
                break;
            case (int)6:
                result_value = (global::tkd.MoveType)6;
                break;
            case (int)7:
                result_value = (global::tkd.MoveType)7;
                break;
            case (int)8:
                result_value = (global::tkd.MoveType)8;
                break;
            case (int)9:
                result_value = (global::tkd.MoveType)9;
                break;
            case (int)10:
                result_value = (global::tkd.MoveType)10;
                break;
            case (int)12:
                result_value = (global::tkd.MoveType)12;
                break;
            case (int)14:
                result_value = (global::tkd.MoveType)14;
                break;
            case (int)15:
                result_value = (global::tkd.MoveType)15;
                break;
            case (int)16:
                result_value = (global::tkd.MoveType)16;
                break;
            case (int)17:
                result_value = (global::tkd.MoveType)17;
                break;
            case (int)18:
                result_value = (global::tkd.MoveType)18;
                break;
            case (int)19:
                result_value = (global::tkd.MoveType)19;
                break;
            case (int)20:
                result_value = (global::tkd.MoveType)20;
                break;
        }
        return result_value;
    }
    
    /// <summary>
    /// x and y are always written, as fields 1 and 2, each through the Write overload for its type.
    /// Even if both inner bodies are empty, the output is four bytes: two one-byte headers and two
    /// zero lengths.
    /// </summary>
    private static void Write(global::tkd.Real2 obj, ProtoBuf.ProtoWriter writer)
    {
        var x = obj.x;
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        var token_x = ProtoWriter.StartSubItem(null, writer);
        Write(x, writer);
        ProtoWriter.EndSubItem(token_x, writer);
        var y = obj.y;
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        var token_y = ProtoWriter.StartSubItem(null, writer);
        Write(y, writer);
        ProtoWriter.EndSubItem(token_y, writer);
    }
    /// <summary>
    /// x and y start from obj's values and are replaced by what the nested Read returns; unknown
    /// numbers are skipped.
    /// </summary>
    private static global::tkd.Real2 Read(global::tkd.Real2 obj, ProtoBuf.ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                default:
                {
                    reader.SkipField();
                    break;
                }
                case 1:
                {
                    var value = obj.x;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj.x = newValue;
                    break;
                }
                case 2:
                {
                    var value = obj.y;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj.y = newValue;
                    break;
                }
            }
        }
        return obj;
    }
    /// <summary>
    /// Adds z as field 3; all three members are written unconditionally, so the smallest output is
    /// six bytes.
    /// </summary>
    private static void Write(global::tkd.Real3 obj, ProtoBuf.ProtoWriter writer)
    {
        var x = obj.x;
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        var token_x = ProtoWriter.StartSubItem(null, writer);
        Write(x, writer);
        ProtoWriter.EndSubItem(token_x, writer);
        var y = obj.y;
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        var token_y = ProtoWriter.StartSubItem(null, writer);
        Write(y, writer);
        ProtoWriter.EndSubItem(token_y, writer);
        var z = obj.z;
        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        var token_z = ProtoWriter.StartSubItem(null, writer);
        Write(z, writer);
        ProtoWriter.EndSubItem(token_z, writer);
    }
    private static global::tkd.Real3 Read(global::tkd.Real3 obj, ProtoBuf.ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                default:
                {
                    reader.SkipField();
                    break;
                }
                case 1:
                {
                    var value = obj.x;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj.x = newValue;
                    break;
                }
                case 2:
                {
                    var value = obj.y;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj.y = newValue;
                    break;
                }
                case 3:
                {
                    var value = obj.z;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj.z = newValue;
                    break;
                }
            }
        }
        return obj;
    }
    /// <summary>
    /// Four sub-items x, y, z and w as fields 1 to 4, all written unconditionally. That makes at
    /// least eight bytes even when every inner body is empty: four one-byte headers and four zero
    /// lengths.
    /// </summary>
    private static void Write(global::tkd.Real4 obj, ProtoBuf.ProtoWriter writer)
    {
        var x = obj.x;
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        var token_x = ProtoWriter.StartSubItem(null, writer);
        Write(x, writer);
        ProtoWriter.EndSubItem(token_x, writer);
        var y = obj.y;
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        var token_y = ProtoWriter.StartSubItem(null, writer);
        Write(y, writer);
        ProtoWriter.EndSubItem(token_y, writer);
        var z = obj.z;
        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        var token_z = ProtoWriter.StartSubItem(null, writer);
        Write(z, writer);
        ProtoWriter.EndSubItem(token_z, writer);
        var w = obj.w;
        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
        var token_w = ProtoWriter.StartSubItem(null, writer);
        Write(w, writer);
        ProtoWriter.EndSubItem(token_w, writer);
    }
    private static global::tkd.Real4 Read(global::tkd.Real4 obj, ProtoBuf.ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                default:
                {
                    reader.SkipField();
                    break;
                }
                case 1:
                {
                    var value = obj.x;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj.x = newValue;
                    break;
                }
                case 2:
                {
                    var value = obj.y;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj.y = newValue;
                    break;
                }
                case 3:
                {
                    var value = obj.z;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj.z = newValue;
                    break;
                }
                case 4:
                {
                    var value = obj.w;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj.w = newValue;
                    break;
                }
            }
        }
        return obj;
    }
    /// <summary>
    /// The single int is skipped when zero, so a zero value has an empty body. A negative
    /// fixedPoint, for example -1, becomes a ten-byte varint because WriteInt32 sign-extends it. 1
    /// takes one byte and 300 takes two.
    /// </summary>
    private static void Write(global::tkd.RealNumber obj, ProtoBuf.ProtoWriter writer)
    {
        var fixedPoint = obj.fixedPoint;
        if(fixedPoint!=default(int))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(fixedPoint, writer);
        }
    }
    /// <summary>
    /// When field 1 is absent, obj.fixedPoint keeps what obj held, so an unwritten zero reads back
    /// as the starting value; callers that start from default(RealNumber) get that default.
    /// </summary>
    private static global::tkd.RealNumber Read(global::tkd.RealNumber obj, ProtoBuf.ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                default:
                {
                    reader.SkipField();
                    break;
                }
                case 1:
                {
                    obj.fixedPoint = reader.ReadInt32();
                    break;
                }
            }
        }
        return obj;
    }
    /// <summary>
    /// center and size are always written, as fields 1 and 2, each as a sub-item through the Write
    /// overload for its type.
    /// </summary>
    private static void Write(global::tkd.Rect obj, ProtoBuf.ProtoWriter writer)
    {
        var center = obj.center;
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        var token_center = ProtoWriter.StartSubItem(null, writer);
        Write(center, writer);
        ProtoWriter.EndSubItem(token_center, writer);
        var size = obj.size;
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        var token_size = ProtoWriter.StartSubItem(null, writer);
        Write(size, writer);
        ProtoWriter.EndSubItem(token_size, writer);
    }
    private static global::tkd.Rect Read(global::tkd.Rect obj, ProtoBuf.ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                default:
                {
                    reader.SkipField();
                    break;
                }
                case 1:
                {
                    var value = obj.center;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj.center = newValue;
                    break;
                }
                case 2:
                {
                    var value = obj.size;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj.size = newValue;
                    break;
                }
            }
        }
        return obj;
    }
    /// <summary>
    /// rect and rotation are always written. type is skipped when it is 0 (Body).
    /// </summary>
    private static void Write(global::tkd.RectCollider obj, ProtoBuf.ProtoWriter writer)
    {
        var rect = obj.rect;
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        var token_rect = ProtoWriter.StartSubItem(null, writer);
        Write(rect, writer);
        ProtoWriter.EndSubItem(token_rect, writer);
        var type = obj.type;
        // A non-default type matching none of the three cases throws after field 2's header has
        // been written.
        if(type!=default(global::tkd.ColliderType))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            switch (type)
            {
                default: ProtoWriter.ThrowEnumException(writer, type); break;
                // The wire number is the enum's own number, on write and on read.
                case global::tkd.ColliderType.Body: ProtoWriter.WriteInt32((int) 0, writer); break;
                case (global::tkd.ColliderType)1: ProtoWriter.WriteInt32((int) 1, writer); break;
                case (global::tkd.ColliderType)2: ProtoWriter.WriteInt32((int) 2, writer); break;
            }
        }
        var rotation = obj.rotation;
        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        var token_rotation = ProtoWriter.StartSubItem(null, writer);
        Write(rotation, writer);
        ProtoWriter.EndSubItem(token_rotation, writer);
    }
    /// <summary>
    /// Same in-place pattern as Read(AvatarCollider). Here type is assigned inside each case rather
    /// than after the switch, with the same effect: a number outside the three cases throws and
    /// obj.type stays unchanged.
    /// </summary>
    private static global::tkd.RectCollider Read(global::tkd.RectCollider obj, ProtoBuf.ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                default:
                {
                    reader.SkipField();
                    break;
                }
                case 1:
                {
                    var value = obj.rect;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj.rect = newValue;
                    break;
                }
                case 2:
                {
                    int raw_value = reader.ReadInt32();
                    switch(raw_value)
                    {
                        default:
                            reader.ThrowEnumException(typeof(global::tkd.ColliderType), raw_value);
                            break;
                        case (int)global::tkd.ColliderType.Body:
                            obj.type = global::tkd.ColliderType.Body;
                            break;
                        case (int)1 :
                            obj.type = (global::tkd.ColliderType)1;
                            break;
                        case (int)2 :
                            obj.type = (global::tkd.ColliderType)2;
                            break;
                    }
                    break;
                }
                case 3:
                {
                    var value = obj.rotation;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj.rotation = newValue;
                    break;
                }
            }
        }
        return obj;
    }
    /// <summary>
    /// Four sub-items ul, ur, ll and lr as fields 1 to 4, all written unconditionally and in that
    /// order.
    /// </summary>
    private static void Write(global::tkd.RectCorners obj, ProtoBuf.ProtoWriter writer)
    {
        var ul = obj.ul;
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        var token_ul = ProtoWriter.StartSubItem(null, writer);
        Write(ul, writer);
        ProtoWriter.EndSubItem(token_ul, writer);
        var ur = obj.ur;
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        var token_ur = ProtoWriter.StartSubItem(null, writer);
        Write(ur, writer);
        ProtoWriter.EndSubItem(token_ur, writer);
        var ll = obj.ll;
        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        var token_ll = ProtoWriter.StartSubItem(null, writer);
        Write(ll, writer);
        ProtoWriter.EndSubItem(token_ll, writer);
        var lr = obj.lr;
        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
        var token_lr = ProtoWriter.StartSubItem(null, writer);
        Write(lr, writer);
        ProtoWriter.EndSubItem(token_lr, writer);
    }
    /// <summary>
    /// Each corner is merged from obj's current value and stored back; corners absent from the data
    /// keep what obj had.
    /// </summary>
    private static global::tkd.RectCorners Read(global::tkd.RectCorners obj, ProtoBuf.ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                default:
                {
                    reader.SkipField();
                    break;
                }
                case 1:
                {
                    var value = obj.ul;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj.ul = newValue;
                    break;
                }
                case 2:
                {
                    var value = obj.ur;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj.ur = newValue;
                    break;
                }
                case 3:
                {
                    var value = obj.ll;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj.ll = newValue;
                    break;
                }
                case 4:
                {
                    var value = obj.lr;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var newValue = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj.lr = newValue;
                    break;
                }
            }
        }
        return obj;
    }
    /// <summary>
    /// Reached only through key 22, since no member in this file has this type. Accepts None and 1
    /// to 7, and writes field 1 even for the default.
    /// </summary>
    private static void Write(global::tkd.SimulationPhase obj, ProtoBuf.ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch(obj)
        {
            default:
                ProtoWriter.ThrowEnumException(writer, obj);
                break;
            case global::tkd.SimulationPhase.None :
                ProtoWriter.WriteInt32(0, writer);
                break;
            case (global::tkd.SimulationPhase)1 :
                ProtoWriter.WriteInt32(1, writer);
                break;
            case (global::tkd.SimulationPhase)2 :
                ProtoWriter.WriteInt32(2, writer);
                break;
            case (global::tkd.SimulationPhase)3 :
                ProtoWriter.WriteInt32(3, writer);
                break;
            case (global::tkd.SimulationPhase)4 :
                ProtoWriter.WriteInt32(4, writer);
                break;
            case (global::tkd.SimulationPhase)5 :
                ProtoWriter.WriteInt32(5, writer);
                break;
            case (global::tkd.SimulationPhase)6 :
                ProtoWriter.WriteInt32(6, writer);
                break;
            case (global::tkd.SimulationPhase)7 :
                ProtoWriter.WriteInt32(7, writer);
                break;
        }
    }
    /// <summary>
    /// Any number other than (int)None and 1 to 7 throws through ThrowEnumException.
    /// </summary>
    private static global::tkd.SimulationPhase Read(global::tkd.SimulationPhase obj, ProtoBuf.ProtoReader reader)
    {
        global::tkd.SimulationPhase result_value;
        int raw_value = reader.ReadInt32();
        switch(raw_value)
        {
            default:
                reader.ThrowEnumException(typeof(global::tkd.SimulationPhase), raw_value);
                result_value = default(global::tkd.SimulationPhase);
                break;
            case (int)global::tkd.SimulationPhase.None :
                result_value = global::tkd.SimulationPhase.None;
                break;
            case (int)1:
                result_value = (global::tkd.SimulationPhase)1;
                break;
            case (int)2:
                result_value = (global::tkd.SimulationPhase)2;
                break;
            case (int)3:
                result_value = (global::tkd.SimulationPhase)3;
                break;
            case (int)4:
                result_value = (global::tkd.SimulationPhase)4;
                break;
            case (int)5:
                result_value = (global::tkd.SimulationPhase)5;
                break;
            case (int)6:
                result_value = (global::tkd.SimulationPhase)6;
                break;
            case (int)7:
                result_value = (global::tkd.SimulationPhase)7;
                break;
        }
        return result_value;
    }
    /// <summary>
    /// Checks the exact type, then writes four ints as fields 1 to 4, each skipped when zero. A
    /// config with all four at zero writes an empty body, which inside Avatar still leaves field 7
    /// with length zero, and merging that into an existing config changes nothing.
    /// </summary>
    private static void Write(global::tkd.StaminaConfig obj, ProtoBuf.ProtoWriter writer)
    {
        if(((((object)obj).GetType()) != (typeof(global::tkd.StaminaConfig)))) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tkd.StaminaConfig), ((object)obj).GetType());
        var maxAmount = obj.maxAmount;
        if(maxAmount!=default(int))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(maxAmount, writer);
        }
        var recoverAmountPerFrame = obj.recoverAmountPerFrame;
        if(recoverAmountPerFrame!=default(int))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(recoverAmountPerFrame, writer);
        }
        var cooldownFrames = obj.cooldownFrames;
        if(cooldownFrames!=default(int))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(cooldownFrames, writer);
        }
        var lowIdleAmount = obj.lowIdleAmount;
        if(lowIdleAmount!=default(int))
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(lowIdleAmount, writer);
        }
    }
    /// <summary>
    /// A null obj is created and noted at the first field or after the loop, so the result is never
    /// null. Read(Avatar) calls this with its current config, which may be null, and Deserialize
    /// calls it for key 23.
    /// </summary>
    private static global::tkd.StaminaConfig Read(global::tkd.StaminaConfig obj, ProtoBuf.ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                default:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.StaminaConfig(), reader);
                    reader.SkipField();
                    break;
                }
                case 1:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.StaminaConfig(), reader);
                    obj.maxAmount = reader.ReadInt32();
                    break;
                }
                case 2:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.StaminaConfig(), reader);
                    obj.recoverAmountPerFrame = reader.ReadInt32();
                    break;
                }
                case 3:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.StaminaConfig(), reader);
                    obj.cooldownFrames = reader.ReadInt32();
                    break;
                }
                case 4:
                {
                    if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.StaminaConfig(), reader);
                    obj.lowIdleAmount = reader.ReadInt32();
                    break;
                }
            }
        }
        if(obj == null)ProtoReader.NoteObject(obj = new global::tkd.StaminaConfig(), reader);
        return obj;
    }
    
    /// <summary>
    /// Returns the key from knownTypes, or -1 when the exact type is not listed, whether it is a
    /// derived class or any other type.
    /// </summary>
    protected override int GetKeyImpl(global::System.Type type)
        => knownTypes.TryGetValue(type, out var key) ? key : -1;
    /// <summary>
    /// Casts value to the type that owns the key, so a value of another type throws
    /// InvalidCastException, and a key outside 0 to 23 returns without writing. The enum keys 3, 6,
    /// 7, 10, 14 and 22 reach the root-value Write overloads, which always emit field 1.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoWriter writer)
    {
        switch(key)
        {
            default: return;
            case 0 :
                Write((global::tkd.Anim)value, writer); break;
            case 1 :
                Write((global::tkd.AnimBone)value, writer); break;
            case 2 :
                Write((global::tkd.AnimFrame)value, writer); break;
            case 3 :
                Write((global::tkd.AnimFrameMode)value, writer); break;
            case 4 :
                Write((global::tkd.Avatar)value, writer); break;
            case 5 :
                Write((global::tkd.AvatarCollider)value, writer); break;
            case 6 :
                Write((global::tkd.AvatarColliderMode)value, writer); break;
            case 7 :
                Write((global::tkd.ColliderType)value, writer); break;
            case 8 :
                Write((global::tkd.Keyframe)value, writer); break;
            case 9 :
                Write((global::tkd.Move)value, writer); break;
            case 10 :
                Write((global::tkd.MoveButton)value, writer); break;
            case 11 :
                Write((global::tkd.MoveModifiers)value, writer); break;
            case 12 :
                Write((global::tkd.MoveModifiersGroup)value, writer); break;
            case 13 :
                Write((global::tkd.MoveRef)value, writer); break;
            case 14 :
                Write((global::tkd.MoveType)value, writer); break;
            case 15 :
                Write((global::tkd.Real2)value, writer); break;
            case 16 :
                Write((global::tkd.Real3)value, writer); break;
            case 17 :
                Write((global::tkd.Real4)value, writer); break;
            case 18 :
                Write((global::tkd.RealNumber)value, writer); break;
            case 19 :
                Write((global::tkd.Rect)value, writer); break;
            case 20 :
                Write((global::tkd.RectCollider)value, writer); break;
            case 21 :
                Write((global::tkd.RectCorners)value, writer); break;
            case 22 :
                Write((global::tkd.SimulationPhase)value, writer); break;
            case 23 :
                Write((global::tkd.StaminaConfig)value, writer); break;
        }
    }
    /// <summary>
    /// Keys 0, 4, 9 and 23 cast value directly, so a null passes through and the Read overload
    /// creates and notes a new object. Every other key goes through a ReadTkd_ helper that
    /// substitutes default(T) for null. An unknown key returns null without reading from source.
    /// </summary>
    protected override object Deserialize(int key, object value, ProtoReader source)
    {
        switch(key)
        {
            default: return null;
            case 0 :
                // A null value passes the cast as null, and Read(Anim) then builds a new Anim from
                // the data.
                return Read((global::tkd.Anim)value, source);
            case 1 :
                return ReadTkd_AnimBone(value, source);
            case 2 :
                return ReadTkd_AnimFrame(value, source);
            case 3 :
                return ReadTkd_AnimFrameMode(value, source);
            case 4 :
                return Read((global::tkd.Avatar)value, source);
            case 5 :
                return ReadTkd_AvatarCollider(value, source);
            case 6 :
                return ReadTkd_AvatarColliderMode(value, source);
            case 7 :
                return ReadTkd_ColliderType(value, source);
            case 8 :
                return ReadTkd_Keyframe(value, source);
            case 9 :
                return Read((global::tkd.Move)value, source);
            case 10 :
                return ReadTkd_MoveButton(value, source);
            case 11 :
                return ReadTkd_MoveModifiers(value, source);
            case 12 :
                return ReadTkd_MoveModifiersGroup(value, source);
            case 13 :
                return ReadTkd_MoveRef(value, source);
            case 14 :
                return ReadTkd_MoveType(value, source);
            case 15 :
                return ReadTkd_Real2(value, source);
            case 16 :
                return ReadTkd_Real3(value, source);
            case 17 :
                return ReadTkd_Real4(value, source);
            case 18 :
                return ReadTkd_RealNumber(value, source);
            case 19 :
                return ReadTkd_Rect(value, source);
            case 20 :
                return ReadTkd_RectCollider(value, source);
            case 21 :
                return ReadTkd_RectCorners(value, source);
            case 22 :
                return ReadTkd_SimulationPhase(value, source);
            case 23 :
                return Read((global::tkd.StaminaConfig)value, source);
        }
    }
    /// <summary>
    /// Replaces a null value with default(AnimBone) before calling Read, so the cast is applied
    /// only to a non-null value. The result of Read is returned boxed as object.
    /// </summary>
    internal static object ReadTkd_AnimBone(object value, ProtoReader source){ return (value == null) ? Read(default(global::tkd.AnimBone), source) :  Read((global::tkd.AnimBone)value, source); }
    internal static object ReadTkd_AnimFrame(object value, ProtoReader source){ return (value == null) ? Read(default(global::tkd.AnimFrame), source) :  Read((global::tkd.AnimFrame)value, source); }
    internal static object ReadTkd_AnimFrameMode(object value, ProtoReader source){ return (value == null) ? Read(default(global::tkd.AnimFrameMode), source) :  Read((global::tkd.AnimFrameMode)value, source); }
    internal static object ReadTkd_AvatarCollider(object value, ProtoReader source){ return (value == null) ? Read(default(global::tkd.AvatarCollider), source) :  Read((global::tkd.AvatarCollider)value, source); }
    internal static object ReadTkd_AvatarColliderMode(object value, ProtoReader source){ return (value == null) ? Read(default(global::tkd.AvatarColliderMode), source) :  Read((global::tkd.AvatarColliderMode)value, source); }
    internal static object ReadTkd_ColliderType(object value, ProtoReader source){ return (value == null) ? Read(default(global::tkd.ColliderType), source) :  Read((global::tkd.ColliderType)value, source); }
    internal static object ReadTkd_Keyframe(object value, ProtoReader source){ return (value == null) ? Read(default(global::tkd.Keyframe), source) :  Read((global::tkd.Keyframe)value, source); }
    internal static object ReadTkd_MoveButton(object value, ProtoReader source){ return (value == null) ? Read(default(global::tkd.MoveButton), source) :  Read((global::tkd.MoveButton)value, source); }
    internal static object ReadTkd_MoveModifiers(object value, ProtoReader source){ return (value == null) ? Read(default(global::tkd.MoveModifiers), source) :  Read((global::tkd.MoveModifiers)value, source); }
    internal static object ReadTkd_MoveModifiersGroup(object value, ProtoReader source){ return (value == null) ? Read(default(global::tkd.MoveModifiersGroup), source) :  Read((global::tkd.MoveModifiersGroup)value, source); }
    internal static object ReadTkd_MoveRef(object value, ProtoReader source){ return (value == null) ? Read(default(global::tkd.MoveRef), source) :  Read((global::tkd.MoveRef)value, source); }
    internal static object ReadTkd_MoveType(object value, ProtoReader source){ return (value == null) ? Read(default(global::tkd.MoveType), source) :  Read((global::tkd.MoveType)value, source); }
    internal static object ReadTkd_Real2(object value, ProtoReader source){ return (value == null) ? Read(default(global::tkd.Real2), source) :  Read((global::tkd.Real2)value, source); }
    internal static object ReadTkd_Real3(object value, ProtoReader source){ return (value == null) ? Read(default(global::tkd.Real3), source) :  Read((global::tkd.Real3)value, source); }
    internal static object ReadTkd_Real4(object value, ProtoReader source){ return (value == null) ? Read(default(global::tkd.Real4), source) :  Read((global::tkd.Real4)value, source); }
    internal static object ReadTkd_RealNumber(object value, ProtoReader source){ return (value == null) ? Read(default(global::tkd.RealNumber), source) :  Read((global::tkd.RealNumber)value, source); }
    internal static object ReadTkd_Rect(object value, ProtoReader source){ return (value == null) ? Read(default(global::tkd.Rect), source) :  Read((global::tkd.Rect)value, source); }
    /// <summary>
    /// With a null value this decodes from default(RectCollider), so members absent from the data
    /// keep that default, including type when field 2 is missing.
    /// </summary>
    internal static object ReadTkd_RectCollider(object value, ProtoReader source){ return (value == null) ? Read(default(global::tkd.RectCollider), source) :  Read((global::tkd.RectCollider)value, source); }
    internal static object ReadTkd_RectCorners(object value, ProtoReader source){ return (value == null) ? Read(default(global::tkd.RectCorners), source) :  Read((global::tkd.RectCorners)value, source); }
    internal static object ReadTkd_SimulationPhase(object value, ProtoReader source){ return (value == null) ? Read(default(global::tkd.SimulationPhase), source) :  Read((global::tkd.SimulationPhase)value, source); }


}
