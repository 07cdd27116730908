/*
 * Serializes and deserializes a set of NorteNor message types and enums with protobuf-net, using
 * hand-written Write and Read overloads inside a TypeModel subclass. Each Write checks for an
 * exact type, then emits a field header and value for each member that is set. Each Read loops
 * over field headers, dispatches on the field number, creates the target lazily and registers it
 * with NoteObject before assigning members. Nested PlayerStats messages inside GameStats and
 * MatchResult are framed with StartSubItem and EndSubItem, and handled by recursive calls; the
 * static type of the first argument picks the overload. GetKeyImpl maps a Type to the model's
 * integer key, or to -1.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ZalmeVex : TypeModel {
    
    /// <summary>
    /// Writes the enum as a standalone value under field 1 with varint wire type. Members 0 through
    /// 4 are written as the same integers; any other underlying value, such as a cast of 7, goes to
    /// ThrowEnumException instead of being written.
    /// </summary>
    private static void Write(NorteNor.AccountMatchmakingStatus obj, ProtoBuf.ProtoWriter dest){
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
      switch(obj){
        case (NorteNor.AccountMatchmakingStatus)0: ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
        case (NorteNor.AccountMatchmakingStatus)1: ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
        case (NorteNor.AccountMatchmakingStatus)2: ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
        case (NorteNor.AccountMatchmakingStatus)3: ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
        case (NorteNor.AccountMatchmakingStatus)4: ProtoBuf.ProtoWriter.WriteInt32(4, dest); break;
        default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj); break;
      }
    }
    /// <summary>
    /// Reads only the varint value, not a field header, and the incoming obj argument plays no part
    /// in the result. A wire value of 3 returns member 3; a value outside 0 to 4 is passed to
    /// ThrowEnumException rather than being cast blindly.
    /// </summary>
    private static NorteNor.AccountMatchmakingStatus Read(NorteNor.AccountMatchmakingStatus obj, ProtoBuf.ProtoReader source){
      int num = source.ReadInt32();
      switch(num){
        case 0: return (NorteNor.AccountMatchmakingStatus)0;
        case 1: return (NorteNor.AccountMatchmakingStatus)1;
        case 2: return (NorteNor.AccountMatchmakingStatus)2;
        case 3: return (NorteNor.AccountMatchmakingStatus)3;
        case 4: return (NorteNor.AccountMatchmakingStatus)4;
        default: source.ThrowEnumException(typeof(NorteNor.AccountMatchmakingStatus), num); break;
      }
      return default(NorteNor.AccountMatchmakingStatus);
    }
    /// <summary>
    /// NetworkQoS uses the wire numbers 0 to 2, with Working as 0. The same mapping is repeated
    /// inside the LobbyPlayer code and must stay in step with this one.
    /// </summary>
    private static void Write(NorteNor.NetworkQoS obj, ProtoBuf.ProtoWriter dest){
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
      switch(obj){
        case (NorteNor.NetworkQoS)0: ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
        case (NorteNor.NetworkQoS)1: ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
        case (NorteNor.NetworkQoS)2: ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
        default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj); break;
      }
    }
    /// <summary>
    /// Like the AccountMatchmakingStatus reader, this consumes the bare varint and ignores obj. Any
    /// raw value without a case, such as 9, is handed to ThrowEnumException.
    /// </summary>
    private static NorteNor.NetworkQoS Read(NorteNor.NetworkQoS obj, ProtoBuf.ProtoReader source){
      int num = source.ReadInt32();
      switch(num){
        case 0: return (NorteNor.NetworkQoS)0;
        case 1: return (NorteNor.NetworkQoS)1;
        case 2: return (NorteNor.NetworkQoS)2;
        default: source.ThrowEnumException(typeof(NorteNor.NetworkQoS), num); break;
      }
      return default(NorteNor.NetworkQoS);
    }
    /// <summary>
    /// Loops until ReadFieldHeader returns 0, which ends the current message or sub-message. When
    /// obj is null it is created at the first field, or after the loop if no field came, so the
    /// result is never null. Fields 1 to 4 overwrite their counters, and if a field repeats, the
    /// last value wins.
    /// </summary>
    private static NorteNor.GameStats Read(NorteNor.GameStats obj, ProtoBuf.ProtoReader source){
      while(source.ReadFieldHeader() > 0){ switch (source.FieldNumber){
        case 1:
          // The new instance goes to NoteObject right after construction, before any member is
          // assigned. Every lazy-create branch in this file follows the same order.
          if (obj==null) { obj = new NorteNor.GameStats(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          obj.GamesWon = source.ReadInt32();
          continue;
        case 2:
          if (obj==null) { obj = new NorteNor.GameStats(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          obj.GamesLost = source.ReadInt32();
          continue;
        case 3:
          if (obj==null) { obj = new NorteNor.GameStats(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          obj.RoundsWon = source.ReadInt32();
          continue;
        case 4:
          if (obj==null) { obj = new NorteNor.GameStats(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          obj.RoundsLost = source.ReadInt32();
          continue;
        case 5:
          if (obj==null) { obj = new NorteNor.GameStats(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          // Field 5 merges into any existing PlayerStats. The current object is passed to Read,
          // which assigns only the fields present on the wire. So Kills already set to 5 survives
          // when the incoming sub-message carries only Deaths.
          NorteNor.PlayerStats __tmp5 = obj.PlayerStats;
          // StartSubItem limits the reader to the length-delimited sub-message, so the nested Read
          // loop stops at its end. EndSubItem must get the same token to restore the outer limit.
          SubItemToken __key5 = ProtoBuf.ProtoReader.StartSubItem(source);
          NorteNor.PlayerStats subvalue5 = Read(__tmp5, source);
          ProtoBuf.ProtoReader.EndSubItem(__key5, source);
          // The nested PlayerStats Read always returns an instance, so each field-5 occurrence
          // reassigns the property.
          if (subvalue5 != null) obj.PlayerStats = subvalue5;
          continue;
        default:
          if (obj==null) { obj = new NorteNor.GameStats(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          // Unknown field numbers are skipped, so extra fields in the stream are dropped rather
          // than rejected.
          source.SkipField();
          continue;
      }}
      if (obj==null) { obj = new NorteNor.GameStats(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
      return obj;
    }
    private static void Write(NorteNor.LobbyPlayer obj, ProtoBuf.ProtoWriter dest){
      // Exact-type check: an instance of a derived class raises ThrowUnexpectedSubtype, because
      // this writer emits only LobbyPlayer's own members.
      if (obj.GetType() != typeof(NorteNor.LobbyPlayer)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.LobbyPlayer), obj.GetType());
      // Members holding defaults (0, false, null) are omitted. On read, a missing field leaves the
      // property as it was, so a Team of 0 and an absent Team look the same on the wire. A
      // negative Int32 written as a varint takes ten bytes.
      int value1 = obj.Number;
      if (value1 != 0){
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(value1, dest);
      }
      int value2 = obj.Team;
      if (value2 != 0){
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(value2, dest);
      }
      int value3 = obj.Character;
      if (value3 != 0){
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(value3, dest);
      }
      bool value4 = obj.Locked;
      if (value4){
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteBoolean(value4, dest);
      }
      // A null Name is omitted, but an empty string is written as a zero-length field and reads
      // back as empty.
      string value5 = obj.Name;
      if (value5 != null){
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(value5, dest);
      }
      NorteNor.NetworkQoS value6 = obj.NetworkQoS;
      // Working is 0 and is not written, so the 0 case in the switch below is never taken
      // here. An absent field 6 leaves NetworkQoS at its constructed value.
      if (value6 != (NorteNor.NetworkQoS)0){
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
        switch(value6){
          case (NorteNor.NetworkQoS)0: ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
          case (NorteNor.NetworkQoS)1: ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
          case (NorteNor.NetworkQoS)2: ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
          default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, value6); break;
        }
      }
      int value7 = obj.Rank;
      if (value7 != 0){
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(value7, dest);
      }
    }
    /// <summary>
    /// Uses the same lazy-create loop as GameStats. When an existing LobbyPlayer is passed in, only
    /// the fields present in the stream are overlaid on it.
    /// </summary>
    private static NorteNor.LobbyPlayer Read(NorteNor.LobbyPlayer obj, ProtoBuf.ProtoReader source){
      while(source.ReadFieldHeader() > 0){ switch (source.FieldNumber){
        case 1:
          if (obj==null) { obj = new NorteNor.LobbyPlayer(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          obj.Number = source.ReadInt32();
          continue;
        case 2:
          if (obj==null) { obj = new NorteNor.LobbyPlayer(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          obj.Team = source.ReadInt32();
          continue;
        case 3:
          if (obj==null) { obj = new NorteNor.LobbyPlayer(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          obj.Character = source.ReadInt32();
          continue;
        case 4:
          if (obj==null) { obj = new NorteNor.LobbyPlayer(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          bool subvalue4 = source.ReadBoolean();
          obj.Locked = subvalue4;
          continue;
        case 5:
          if (obj==null) { obj = new NorteNor.LobbyPlayer(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          string subvalue5 = source.ReadString();
          // Name is assigned only when ReadString returns non-null; otherwise the existing Name is
          // kept.
          if(subvalue5 != null) obj.Name = subvalue5;
          continue;
        case 6:
          if (obj==null) { obj = new NorteNor.LobbyPlayer(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          // Inline copy of the NetworkQoS mapping. A raw value of 2 becomes member 2, and an
          // unknown raw value such as 5 goes to ThrowEnumException before any assignment.
          NorteNor.NetworkQoS subvalue6 = default(NorteNor.NetworkQoS);
          int __raw6 = source.ReadInt32();
          switch(__raw6){
            case 0: subvalue6 = (NorteNor.NetworkQoS)0; break;
            case 1: subvalue6 = (NorteNor.NetworkQoS)1; break;
            case 2: subvalue6 = (NorteNor.NetworkQoS)2; break;
            default: source.ThrowEnumException(typeof(NorteNor.NetworkQoS), __raw6); break;
          }
          obj.NetworkQoS = subvalue6;
          continue;
        case 7:
          if (obj==null) { obj = new NorteNor.LobbyPlayer(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          obj.Rank = source.ReadInt32();
          continue;
        default:
          if (obj==null) { obj = new NorteNor.LobbyPlayer(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          source.SkipField();
          continue;
      }}
      if (obj==null) { obj = new NorteNor.LobbyPlayer(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
      return obj;
    }
    /// <summary>
    /// Nothing is emitted after the subtype check, so a LobbyGameResult always serializes as an
    /// empty message.
    /// </summary>
    private static void Write(NorteNor.LobbyGameResult obj, ProtoBuf.ProtoWriter dest){
      if (obj.GetType() != typeof(NorteNor.LobbyGameResult)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.LobbyGameResult), obj.GetType());
    }
    /// <summary>
    /// Every field is skipped. The method only guarantees an instance, returning the passed obj
    /// when there is one, or a new LobbyGameResult otherwise.
    /// </summary>
    private static NorteNor.LobbyGameResult Read(NorteNor.LobbyGameResult obj, ProtoBuf.ProtoReader source){
      while(source.ReadFieldHeader() > 0){ switch (source.FieldNumber){
        default:
          if (obj==null) { obj = new NorteNor.LobbyGameResult(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          source.SkipField();
          continue;
      }}
      if (obj==null) { obj = new NorteNor.LobbyGameResult(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
      return obj;
    }
    /// <summary>
    /// The two scores follow the omit-when-zero rule. Field 3 writes each non-null PlayerStats
    /// element as its own sub-message.
    /// </summary>
    private static void Write(NorteNor.MatchResult obj, ProtoBuf.ProtoWriter dest){
      if (obj.GetType() != typeof(NorteNor.MatchResult)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.MatchResult), obj.GetType());
      int value1 = obj.Team0Score;
      if (value1 != 0){
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(value1, dest);
      }
      int value2 = obj.Team1Score;
      if (value2 != 0){
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(value2, dest);
      }
      NorteNor.PlayerStats[] value3 = obj.PlayerStats;
      if (value3 != null){
        foreach (NorteNor.PlayerStats item3 in value3){
          // Null array elements are skipped on write, so {a, null, b} reads back as {a, b} with
          // length 2.
          if (item3 == null) continue;
          // Each element gets its own field-3 header as a length-delimited sub-message. The reader
          // below relies on this to collect consecutive headers.
          ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
          // StartSubItem begins a length-prefixed region for this item and EndSubItem closes it
          // with the same token. The Write call between them resolves to the PlayerStats overload.
          SubItemToken __key3 = ProtoBuf.ProtoWriter.StartSubItem(item3, dest);
          Write(item3, dest);
          ProtoBuf.ProtoWriter.EndSubItem(__key3, dest);
        }
      }
    }
    private static NorteNor.MatchResult Read(NorteNor.MatchResult obj, ProtoBuf.ProtoReader source){
      while(source.ReadFieldHeader() > 0){ switch (source.FieldNumber){
        case 1:
          if (obj==null) { obj = new NorteNor.MatchResult(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          obj.Team0Score = source.ReadInt32();
          continue;
        case 2:
          if (obj==null) { obj = new NorteNor.MatchResult(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          obj.Team1Score = source.ReadInt32();
          continue;
        case 3:
          if (obj==null) { obj = new NorteNor.MatchResult(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          // Field 3 appends rather than replaces, and existing elements stay at the front. With an
          // existing array of 2 and three consecutive field-3 entries, __len3 is 2 and
          // __list3.Count is 3, so the new array has length 5 with the old items at indexes 0 and
          // 1.
          NorteNor.PlayerStats[] __tmp3 = obj.PlayerStats;
          int __len3 = __tmp3 == null ? 0 : __tmp3.Length;
          // Field-3 entries separated by other fields each re-enter this case and append to the
          // array built by the earlier run. For example, one entry, then field 1, then two
          // entries, ends with length 3.
          int __field3 = source.FieldNumber;
          System.Collections.Generic.List<NorteNor.PlayerStats> __list3 = new System.Collections.Generic.List<NorteNor.PlayerStats>();
          // A do-while is used because the header for the first element was already consumed by
          // the outer loop. TryReadFieldHeader consumes a further header only when it has the same
          // field number, leaving any other header for the outer loop.
          do {{
          SubItemToken __key3 = ProtoBuf.ProtoReader.StartSubItem(source);
          // Each element is read with a null target, so every element is a fresh PlayerStats
          // rather than merged into an existing one.
          NorteNor.PlayerStats __item3 = Read((NorteNor.PlayerStats)null, source);
          ProtoBuf.ProtoReader.EndSubItem(__key3, source);
          __list3.Add(__item3);
          }} while(source.TryReadFieldHeader(__field3));
          
          NorteNor.PlayerStats[] _value3 = new NorteNor.PlayerStats[__len3 + __list3.Count];
          // The copy is guarded by __len3 because __tmp3 is null when the property had no array.
          if(__len3 != 0) __tmp3.CopyTo(_value3, 0);
          __list3.CopyTo(_value3, __len3);
          if (_value3 != null) obj.PlayerStats = _value3;
          continue;
        default:
          if (obj==null) { obj = new NorteNor.MatchResult(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          source.SkipField();
          continue;
      }}
      if (obj==null) { obj = new NorteNor.MatchResult(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
      return obj;
    }
    /// <summary>
    /// String members are omitted when null. Timestamp is always written, even a default DateTime,
    /// so every News carries field 4.
    /// </summary>
    private static void Write(NorteNor.News obj, ProtoBuf.ProtoWriter dest){
      if (obj.GetType() != typeof(NorteNor.News)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.News), obj.GetType());
      string value1 = obj.Body;
      if (value1 != null){
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(value1, dest);
      }
      string value2 = obj.Title;
      if (value2 != null){
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(value2, dest);
      }
      string value3 = obj.ImageUrl;
      if (value3 != null){
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(value3, dest);
      }
      DateTime value4 = obj.Timestamp;
      // The wire type is String because BclHelpers encodes a DateTime as a nested length-delimited
      // message, not as a scalar.
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
      ProtoBuf.BclHelpers.WriteDateTime(value4, dest);
    }
    /// <summary>
    /// Follows the same loop pattern. Field 4 is decoded by BclHelpers.ReadDateTime, which reads
    /// the nested message written by WriteDateTime.
    /// </summary>
    private static NorteNor.News Read(NorteNor.News obj, ProtoBuf.ProtoReader source){
      while(source.ReadFieldHeader() > 0){ switch (source.FieldNumber){
        case 1:
          if (obj==null) { obj = new NorteNor.News(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          string subvalue1 = source.ReadString();
          if(subvalue1 != null) obj.Body = subvalue1;
          continue;
        case 2:
          if (obj==null) { obj = new NorteNor.News(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          string subvalue2 = source.ReadString();
          if(subvalue2 != null) obj.Title = subvalue2;
          continue;
        case 3:
          if (obj==null) { obj = new NorteNor.News(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          string subvalue3 = source.ReadString();
          if(subvalue3 != null) obj.ImageUrl = subvalue3;
          continue;
        case 4:
          if (obj==null) { obj = new NorteNor.News(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          DateTime subvalue4 = ProtoBuf.BclHelpers.ReadDateTime(source);
          obj.Timestamp = subvalue4;
          continue;
        default:
          if (obj==null) { obj = new NorteNor.News(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          source.SkipField();
          continue;
      }}
      if (obj==null) { obj = new NorteNor.News(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
      return obj;
    }
    /// <summary>
    /// Body is omitted when null, Timestamp is written unconditionally, and Hidden is written only
    /// when true. Fields are written in the order 1, 2, 3, but the reader accepts them in any
    /// order.
    /// </summary>
    private static void Write(NorteNor.Notice obj, ProtoBuf.ProtoWriter dest){
      if (obj.GetType() != typeof(NorteNor.Notice)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.Notice), obj.GetType());
      string value1 = obj.Body;
      if (value1 != null){
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(value1, dest);
      }
      DateTime value2 = obj.Timestamp;
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
      ProtoBuf.BclHelpers.WriteDateTime(value2, dest);
      bool value3 = obj.Hidden;
      if (value3){
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteBoolean(value3, dest);
      }
    }
    private static NorteNor.Notice Read(NorteNor.Notice obj, ProtoBuf.ProtoReader source){
      while(source.ReadFieldHeader() > 0){ switch (source.FieldNumber){
        case 1:
          if (obj==null) { obj = new NorteNor.Notice(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          string subvalue1 = source.ReadString();
          if(subvalue1 != null) obj.Body = subvalue1;
          continue;
        case 2:
          if (obj==null) { obj = new NorteNor.Notice(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          DateTime subvalue2 = ProtoBuf.BclHelpers.ReadDateTime(source);
          obj.Timestamp = subvalue2;
          continue;
        case 3:
          if (obj==null) { obj = new NorteNor.Notice(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          // The writer never emits false, but a field 3 carrying false still sets Hidden to false
          // here, overriding a true already on a passed-in obj.
          bool subvalue3 = source.ReadBoolean();
          obj.Hidden = subvalue3;
          continue;
        default:
          if (obj==null) { obj = new NorteNor.Notice(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          source.SkipField();
          continue;
      }}
      if (obj==null) { obj = new NorteNor.Notice(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
      return obj;
    }
    /// <summary>
    /// Six counters, each omitted when zero. The four 64-bit members use WriteInt64 with varint
    /// encoding, so a value such as 300 takes two bytes.
    /// </summary>
    private static void Write(NorteNor.PlayerStats obj, ProtoBuf.ProtoWriter dest){
      if (obj.GetType() != typeof(NorteNor.PlayerStats)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NorteNor.PlayerStats), obj.GetType());
      int value1 = obj.Kills;
      if (value1 != 0){
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(value1, dest);
      }
      int value2 = obj.Deaths;
      if (value2 != 0){
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(value2, dest);
      }
      long value3 = obj.DamageDone;
      if (value3 != 0L){
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt64(value3, dest);
      }
      long value4 = obj.DamageReceived;
      if (value4 != 0L){
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt64(value4, dest);
      }
      long value5 = obj.HealingDone;
      if (value5 != 0L){
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt64(value5, dest);
      }
      long value6 = obj.HealingReceived;
      if (value6 != 0L){
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt64(value6, dest);
      }
    }
    /// <summary>
    /// Each field assigns its last value read. Fields absent from the stream leave an existing obj
    /// untouched, which is what lets GameStats field 5 merge into its current PlayerStats.
    /// </summary>
    private static NorteNor.PlayerStats Read(NorteNor.PlayerStats obj, ProtoBuf.ProtoReader source){
      while(source.ReadFieldHeader() > 0){ switch (source.FieldNumber){
        case 1:
          if (obj==null) { obj = new NorteNor.PlayerStats(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          obj.Kills = source.ReadInt32();
          continue;
        case 2:
          if (obj==null) { obj = new NorteNor.PlayerStats(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          obj.Deaths = source.ReadInt32();
          continue;
        case 3:
          if (obj==null) { obj = new NorteNor.PlayerStats(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          long subvalue3 = source.ReadInt64();
          obj.DamageDone = subvalue3;
          continue;
        case 4:
          if (obj==null) { obj = new NorteNor.PlayerStats(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          long subvalue4 = source.ReadInt64();
          obj.DamageReceived = subvalue4;
          continue;
        case 5:
          if (obj==null) { obj = new NorteNor.PlayerStats(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          long subvalue5 = source.ReadInt64();
          obj.HealingDone = subvalue5;
          continue;
        case 6:
          if (obj==null) { obj = new NorteNor.PlayerStats(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          long subvalue6 = source.ReadInt64();
          obj.HealingReceived = subvalue6;
          continue;
        default:
          if (obj==null) { obj = new NorteNor.PlayerStats(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
          source.SkipField();
          continue;
      }}
      if (obj==null) { obj = new NorteNor.PlayerStats(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
      return obj;
    }
    /// <summary>
    /// Looks the type up in knownTypes and returns the stored key. Any type that is not registered
    /// there, including a derived type of a registered one, yields -1.
    /// </summary>
    protected override int GetKeyImpl(Type type) { 
      int result; 
      return knownTypes.TryGetValue(type, out result) ? result : -1; 
    }
}
