using System;
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class ZalmeVex : TypeModel {
	private static global::NorteNor.FeedbackSubmit Read(global::NorteNor.FeedbackSubmit obj, ProtoBuf.ProtoReader source)
		{
			int num;
			// ReadFieldHeader returns 0 at the end of the message or sub-item, which ends the
			// loop.
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num) {
					case 1:
					{
						// The instance is created lazily and registered with NoteObject before any
						// field is stored, so reference tracking sees it first.
						if(obj==null) { obj = new global::NorteNor.FeedbackSubmit(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						// The current Feedback is passed in so a repeated field 1 merges into it.
						// A fresh instance is only used when Feedback is null.
						global::NorteNor.Feedback value = obj.Feedback;
						var tok = ProtoBuf.ProtoReader.StartSubItem(source);
						var newVal = Read(value, source);
						ProtoBuf.ProtoReader.EndSubItem(tok, source);
						if(newVal != null) {
							obj.Feedback = newVal;
						}
						} break;
					default:
						// Unknown field numbers are skipped, so messages carrying extra fields
						// still load.
						if(obj == null) { obj = new global::NorteNor.FeedbackSubmit(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						source.SkipField();
					break;
				}
			}
			// An empty message (no fields at all) still yields a new instance, never null.
			if(obj == null) { obj = new global::NorteNor.FeedbackSubmit(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
		return obj;
		}

		private static void Write(global::NorteNor.StatisticsListing obj, ProtoBuf.ProtoWriter dest)
		{
			// Only the exact type is accepted. A subclass would lose its extra data, so it throws
			// instead.
			if (obj.GetType() != typeof(global::NorteNor.StatisticsListing)) ThrowUnexpectedSubtype(typeof(global::NorteNor.StatisticsListing), obj.GetType());
		int val = obj.UsersOnline;
		// Zero counts are never written. On read, an absent field leaves UsersInQueue at whatever
		// the target already held.
		if (val != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(val, dest); }    int val2 = obj.UsersInQueue;
		if (val2 != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(val2, dest); }    }

	private static global::NorteNor.StatisticsListing Read(global::NorteNor.StatisticsListing obj, ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				int i32Value;
				switch (num) {
					case 1:
					{
						if(obj==null) { obj = new global::NorteNor.StatisticsListing(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						i32Value = source.ReadInt32();
						obj.UsersOnline = i32Value;
					} break;
					case 2:
					{
						if(obj==null) { obj = new global::NorteNor.StatisticsListing(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						i32Value = source.ReadInt32();
						obj.UsersInQueue = i32Value;
					} break;
					default:
						if(obj == null) { obj = new global::NorteNor.StatisticsListing(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						source.SkipField();
					break;
				}
			}
			if(obj == null) { obj = new global::NorteNor.StatisticsListing(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
		return obj;
		}

		private static void Write(global::NorteNor.FrameDump obj, ProtoBuf.ProtoWriter dest)
		{
			if (obj.GetType() != typeof(global::NorteNor.FrameDump)) ThrowUnexpectedSubtype(typeof(global::NorteNor.FrameDump), obj.GetType());
		System.Guid guidVal = obj.Game;
		// Guid.Empty is omitted. The Guid is written length-delimited, hence WireType.String.
		if (guidVal != System.Guid.Empty) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest); ProtoBuf.BclHelpers.WriteGuid(guidVal, dest); }    int val = obj.Frame;
		// Zero Frame and FrameError values are not sent, so the receiver cannot tell zero from
		// absent.
		if (val != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(val, dest); }    int val2 = obj.FrameError;
		if (val2 != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(val2, dest); }    byte[] bytesVal = obj.Data;
		// A null array is omitted, but an empty array is still written as a zero-length field.
		if(bytesVal != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteBytes(bytesVal, dest); }    string stringVal = obj.Username;
		if(stringVal != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(stringVal, dest); }    }

	private static global::NorteNor.FrameDump Read(global::NorteNor.FrameDump obj, ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num) {
					case 1:
					{
						if(obj==null) { obj = new global::NorteNor.FrameDump(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						System.Guid guidValue = ProtoBuf.BclHelpers.ReadGuid(source);
						obj.Game = guidValue;
					} break;
					case 2:
					{
						if(obj==null) { obj = new global::NorteNor.FrameDump(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						int i32Value = source.ReadInt32();
						obj.Frame = i32Value;
					} break;
					case 3:
					{
						if(obj==null) { obj = new global::NorteNor.FrameDump(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						int i32Value = source.ReadInt32();
						obj.FrameError = i32Value;
					} break;
					case 4:
					{
						if(obj==null) { obj = new global::NorteNor.FrameDump(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						// Each field-4 occurrence is appended to the existing Data. Chunks of 3
						// and 2 bytes read back as one 5-byte array.
						byte[] bytesValue = ProtoBuf.ProtoReader.AppendBytes(obj.Data, source);
						if(bytesValue != null) { obj.Data = bytesValue; }
					} break;
					case 5:
					{
						if(obj==null) { obj = new global::NorteNor.FrameDump(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						string stringValue = source.ReadString();
						// A string field that is present always replaces Username; the null guard
						// only prevents clearing it.
						if(stringValue != null) { obj.Username = stringValue; }
					} break;
					default:
						if(obj == null) { obj = new global::NorteNor.FrameDump(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						source.SkipField();
					break;
				}
			}
			if(obj == null) { obj = new global::NorteNor.FrameDump(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
		return obj;
		}

		private static void Write(global::NorteNor.Logout obj, ProtoBuf.ProtoWriter dest)
		{
			// Logout carries no fields; only the exact-type check runs and nothing is written.
			if (obj.GetType() != typeof(global::NorteNor.Logout)) ThrowUnexpectedSubtype(typeof(global::NorteNor.Logout), obj.GetType());
		}

	private static global::NorteNor.Logout Read(global::NorteNor.Logout obj, ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num) {
					// Logout has no known fields, so every incoming field is skipped.
					default:
						if(obj == null) { obj = new global::NorteNor.Logout(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						source.SkipField();
					break;
				}
			}
			if(obj == null) { obj = new global::NorteNor.Logout(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
		return obj;
		}

		private static void Write(global::NorteNor.FriendList obj, ProtoBuf.ProtoWriter dest)
		{
			if (obj.GetType() != typeof(global::NorteNor.FriendList)) ThrowUnexpectedSubtype(typeof(global::NorteNor.FriendList), obj.GetType());
		long val = obj.Version;
		// A zero Version is not sent; a null Friends array writes nothing for field 2.
		if (val != 0L) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt64(val, dest); }    string[] friends = obj.Friends;
		if(friends != null) {
		foreach (string friend in friends) {
			// Null entries are dropped, so {"a", null, "b"} goes out as two field-2 strings and
			// reads back as a two-element array. Indexes after a null shift.
			if(friend != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(friend, dest); }    }
		}
		}

	private static global::NorteNor.FriendList Read(global::NorteNor.FriendList obj, ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num) {
					case 1:
					{
						if(obj==null) { obj = new global::NorteNor.FriendList(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						long int64Value = source.ReadInt64();
						obj.Version = int64Value;
					} break;
					case 2:
					{
						if(obj==null) { obj = new global::NorteNor.FriendList(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						// Consumes every consecutive field-2 entry into one array. If field 2
						// shows up again later after another field, that later run replaces the
						// array rather than extending it.
						string[] values; System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>(); int field=source.FieldNumber; do { list.Add(source.ReadString()); } while (source.TryReadFieldHeader(field)); values = new string[list.Count]; list.CopyTo(values, 0);
						// values is never null here, so Friends is always replaced by the latest
						// run.
						if(values != null) { obj.Friends = values; }
					} break;
					default:
						if(obj == null) { obj = new global::NorteNor.FriendList(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						source.SkipField();
					break;
				}
			}
			if(obj == null) { obj = new global::NorteNor.FriendList(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
		return obj;
		}

		private static void Write(global::NorteNor.FriendListStatus obj, ProtoBuf.ProtoWriter dest)
		{
			if (obj.GetType() != typeof(global::NorteNor.FriendListStatus)) ThrowUnexpectedSubtype(typeof(global::NorteNor.FriendListStatus), obj.GetType());
		long val = obj.Version;
		// A zero Version is omitted, matching FriendList.
		if (val != 0L) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt64(val, dest); }    global::NorteNor.FriendStatus[] statuses = obj.FriendsStatus;
		if(statuses != null) {
		foreach (global::NorteNor.FriendStatus status in statuses) {
			// Every element gets its own field header, so this is the unpacked encoding. The
			// reader also takes the packed form.
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		int enumVal = (int)status;
		switch (enumVal) {
			case 0:
				ProtoBuf.ProtoWriter.WriteInt32(0, dest);
				break;
			case 1:
				ProtoBuf.ProtoWriter.WriteInt32(1, dest);
				break;
			case 2:
				ProtoBuf.ProtoWriter.WriteInt32(2, dest);
				break;
			case 3:
				ProtoBuf.ProtoWriter.WriteInt32(3, dest);
				break;
			case 4:
				ProtoBuf.ProtoWriter.WriteInt32(4, dest);
				break;
			default:
				// Values outside 0..4 cannot be serialized. Writing them throws instead of sending
				// a number the reader would reject.
				ProtoBuf.ProtoWriter.ThrowEnumException(dest, status);
				break;
		    } }
		}
		}

	private static global::NorteNor.FriendListStatus Read(global::NorteNor.FriendListStatus obj, ProtoBuf.ProtoReader source)
		{
			global::NorteNor.FriendStatus fromValue;
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num) {
					case 1:
					{
						if(obj==null) { obj = new global::NorteNor.FriendListStatus(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						long int64Value = source.ReadInt64();
						obj.Version = int64Value;
					} break;
					case 2:
					{
						if(obj==null) { obj = new global::NorteNor.FriendListStatus(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						global::NorteNor.FriendStatus[] values;
		System.Collections.Generic.List<global::NorteNor.FriendStatus> list = new System.Collections.Generic.List<global::NorteNor.FriendStatus>();
		int field;
		int enumVal;
		// Statuses are accepted both unpacked (one varint per field-2 header, as Write emits them)
		// and packed. Packed means a single length-delimited field-2 holding consecutive varints,
		// for example three varints read back as three statuses.
		if (source.WireType != ProtoBuf.WireType.String) { field=source.FieldNumber; do { enumVal = source.ReadInt32();
		switch (enumVal) {
			case 0:
				fromValue = (global::NorteNor.FriendStatus)0;
				break;
			case 1:
				fromValue = (global::NorteNor.FriendStatus)1;
				break;
			case 2:
				fromValue = (global::NorteNor.FriendStatus)2;
				break;
			case 3:
				fromValue = (global::NorteNor.FriendStatus)3;
				break;
			case 4:
				fromValue = (global::NorteNor.FriendStatus)4;
				break;
			default:
				// Values outside 0..4 abort the read. The default assignment after the throw only
				// satisfies definite assignment.
				source.ThrowEnumException(typeof(global::NorteNor.FriendStatus), enumVal);
				fromValue = default(global::NorteNor.FriendStatus);
				break;
		    } list.Add(fromValue); } while (source.TryReadFieldHeader(field)); } else { ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source); while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source)) { enumVal = source.ReadInt32();
		switch (enumVal) {
			case 0:
				fromValue = (global::NorteNor.FriendStatus)0;
				break;
			case 1:
				fromValue = (global::NorteNor.FriendStatus)1;
				break;
			case 2:
				fromValue = (global::NorteNor.FriendStatus)2;
				break;
			case 3:
				fromValue = (global::NorteNor.FriendStatus)3;
				break;
			case 4:
				fromValue = (global::NorteNor.FriendStatus)4;
				break;
			default:
				// Same range check as the unpacked branch; any value outside 0..4 aborts the whole
				// message.
				source.ThrowEnumException(typeof(global::NorteNor.FriendStatus), enumVal);
				fromValue = default(global::NorteNor.FriendStatus);
				break;
		    } list.Add(fromValue); } ProtoBuf.ProtoReader.EndSubItem(token, source);	 }
		values = new global::NorteNor.FriendStatus[list.Count]; list.CopyTo(values, 0);
						// Each field-2 occurrence replaces FriendsStatus with what that occurrence
						// held. An empty status array is never written, so the reader then keeps
						// whatever FriendsStatus held before.
						if(values != null) { obj.FriendsStatus = values; }
					} break;
					default:
						if(obj == null) { obj = new global::NorteNor.FriendListStatus(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						source.SkipField();
					break;
				}
			}
			if(obj == null) { obj = new global::NorteNor.FriendListStatus(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
		return obj;
		}

		private static void Write(global::NorteNor.CharacterStats obj, ProtoBuf.ProtoWriter dest)
		{
			if (obj.GetType() != typeof(global::NorteNor.CharacterStats)) ThrowUnexpectedSubtype(typeof(global::NorteNor.CharacterStats), obj.GetType());
		System.Guid guidVal = obj.CharacterId;
		// An empty CharacterId is not written and reads back as whatever the target held.
		if (guidVal != System.Guid.Empty) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest); ProtoBuf.BclHelpers.WriteGuid(guidVal, dest); }    global::NorteNor.GameStats val1 = obj.Stats;
		// Stats is written length-prefixed between StartSubItem and EndSubItem. A null Stats omits
		// field 2.
		if (val1 != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest); ProtoBuf.SubItemToken writeToken1 = ProtoBuf.ProtoWriter.StartSubItem(val1, dest); Write(val1, dest); ProtoBuf.ProtoWriter.EndSubItem(writeToken1, dest); }    }

	private static global::NorteNor.CharacterStats Read(global::NorteNor.CharacterStats obj, ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num) {
					case 1:
					{
						if(obj==null) { obj = new global::NorteNor.CharacterStats(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						System.Guid guidValue = ProtoBuf.BclHelpers.ReadGuid(source);
						obj.CharacterId = guidValue;
					} break;
					case 2:
					{
						if(obj==null) { obj = new global::NorteNor.CharacterStats(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						global::NorteNor.GameStats value = obj.Stats;
						var tok = ProtoBuf.ProtoReader.StartSubItem(source);
						// Merges into the existing Stats object when one is present instead of
						// replacing it. A repeated field 2 therefore accumulates into the same
						// instance.
						var newVal = Read(value, source);
						ProtoBuf.ProtoReader.EndSubItem(tok, source);
						if(newVal != null) {
							obj.Stats = newVal;
						}
						} break;
					default:
						if(obj == null) { obj = new global::NorteNor.CharacterStats(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						source.SkipField();
					break;
				}
			}
			if(obj == null) { obj = new global::NorteNor.CharacterStats(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
		return obj;
		}

		private static void Write(global::NorteNor.DialogModes obj, ProtoBuf.ProtoWriter dest)
		{
			// A standalone enum is framed as field 1, so it reads like a one-field message.
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		int enumVal = (int)obj;
		switch (enumVal) {
			case 0:
				ProtoBuf.ProtoWriter.WriteInt32(0, dest);
				break;
			case 1:
				ProtoBuf.ProtoWriter.WriteInt32(1, dest);
				break;
			case 2:
				ProtoBuf.ProtoWriter.WriteInt32(2, dest);
				break;
			default:
				ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
				break;
		    }}

	private static global::NorteNor.DialogModes Read(global::NorteNor.DialogModes obj, ProtoBuf.ProtoReader source)
		{
			global::NorteNor.DialogModes fromValue;
		// The caller must already have consumed the field header. Only the varint is read here,
		// and the incoming value is not consulted.
		int enumVal = source.ReadInt32();
		switch (enumVal) {
			case 0:
				fromValue = (global::NorteNor.DialogModes)0;
				break;
			case 1:
				fromValue = (global::NorteNor.DialogModes)1;
				break;
			case 2:
				fromValue = (global::NorteNor.DialogModes)2;
				break;
			default:
				// Values outside 0..2 abort the read rather than producing an undefined enum
				// value.
				source.ThrowEnumException(typeof(global::NorteNor.DialogModes), enumVal);
				fromValue = default(global::NorteNor.DialogModes);
				break;
		    }return fromValue;
		}

		private static void Write(global::NorteNor.Feedback obj, ProtoBuf.ProtoWriter dest)
		{
			if (obj.GetType() != typeof(global::NorteNor.Feedback)) ThrowUnexpectedSubtype(typeof(global::NorteNor.Feedback), obj.GetType());
		string stringVal = obj.Username;
		if(stringVal != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(stringVal, dest); }    string stringVal2 = obj.Category;
		if(stringVal2 != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(stringVal2, dest); }    string stringVal3 = obj.Header;
		if(stringVal3 != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(stringVal3, dest); }    string stringVal4 = obj.Message;
		if(stringVal4 != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(stringVal4, dest); }    System.DateTime val5 = obj.Timestamp;
		// Timestamp is written unconditionally, even at its default value, unlike the other fields
		// that are skipped when null or zero.
		ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest); ProtoBuf.BclHelpers.WriteDateTime(val5, dest);	}

	private static global::NorteNor.Feedback Read(global::NorteNor.Feedback obj, ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num) {
					case 1:
					{
						if(obj==null) { obj = new global::NorteNor.Feedback(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						string stringValue = source.ReadString();
						// Each string field overwrites the property, so with repeats the last
						// occurrence wins.
						if(stringValue != null) { obj.Username = stringValue; }
					} break;
					case 2:
					{
						if(obj==null) { obj = new global::NorteNor.Feedback(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						string stringValue = source.ReadString();
						if(stringValue != null) { obj.Category = stringValue; }
					} break;
					case 3:
					{
						if(obj==null) { obj = new global::NorteNor.Feedback(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						string stringValue = source.ReadString();
						if(stringValue != null) { obj.Header = stringValue; }
					} break;
					case 4:
					{
						if(obj==null) { obj = new global::NorteNor.Feedback(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						string stringValue = source.ReadString();
						if(stringValue != null) { obj.Message = stringValue; }
					} break;
					case 5:
					{
						if(obj==null) { obj = new global::NorteNor.Feedback(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						System.DateTime dateTimeValue = ProtoBuf.BclHelpers.ReadDateTime(source);
						obj.Timestamp = dateTimeValue;
					} break;
					default:
						if(obj == null) { obj = new global::NorteNor.Feedback(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						source.SkipField();
					break;
				}
			}
			if(obj == null) { obj = new global::NorteNor.Feedback(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
		return obj;
		}

		private static void Write(global::NorteNor.FriendListInvites.Invite obj, ProtoBuf.ProtoWriter dest)
		{
			if (obj.GetType() != typeof(global::NorteNor.FriendListInvites.Invite)) ThrowUnexpectedSubtype(typeof(global::NorteNor.FriendListInvites.Invite), obj.GetType());
		string stringVal = obj.Username;
		if(stringVal != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(stringVal, dest); }    bool val2 = obj.Accepted;
		// Only true is sent; false is conveyed by absence.
		if (val2 != false) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteBoolean(val2, dest); }    }

	private static global::NorteNor.FriendListInvites.Invite Read(global::NorteNor.FriendListInvites.Invite obj, ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num) {
					case 1:
					{
						if(obj==null) { obj = new global::NorteNor.FriendListInvites.Invite(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						string stringValue = source.ReadString();
						if(stringValue != null) { obj.Username = stringValue; }
					} break;
					case 2:
					{
						if(obj==null) { obj = new global::NorteNor.FriendListInvites.Invite(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						bool boolValue = source.ReadBoolean();
						// Accepted is overwritten on each field-2 occurrence, so the last one
						// wins.
						obj.Accepted = boolValue;
					} break;
					default:
						if(obj == null) { obj = new global::NorteNor.FriendListInvites.Invite(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						source.SkipField();
					break;
				}
			}
			if(obj == null) { obj = new global::NorteNor.FriendListInvites.Invite(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
		return obj;
		}

		private static void Write(global::NorteNor.FriendStatus obj, ProtoBuf.ProtoWriter dest)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		int enumVal = (int)obj;
		switch (enumVal) {
			case 0:
				ProtoBuf.ProtoWriter.WriteInt32(0, dest);
				break;
			case 1:
				ProtoBuf.ProtoWriter.WriteInt32(1, dest);
				break;
			case 2:
				ProtoBuf.ProtoWriter.WriteInt32(2, dest);
				break;
			case 3:
				ProtoBuf.ProtoWriter.WriteInt32(3, dest);
				break;
			case 4:
				ProtoBuf.ProtoWriter.WriteInt32(4, dest);
				break;
			default:
				// Only 0..4 are writable, the same range the reader accepts.
				ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
				break;
		    }}

	private static global::NorteNor.FriendStatus Read(global::NorteNor.FriendStatus obj, ProtoBuf.ProtoReader source)
		{
			global::NorteNor.FriendStatus fromValue;
		int enumVal = source.ReadInt32();
		switch (enumVal) {
			case 0:
				fromValue = (global::NorteNor.FriendStatus)0;
				break;
			case 1:
				fromValue = (global::NorteNor.FriendStatus)1;
				break;
			case 2:
				fromValue = (global::NorteNor.FriendStatus)2;
				break;
			case 3:
				fromValue = (global::NorteNor.FriendStatus)3;
				break;
			case 4:
				fromValue = (global::NorteNor.FriendStatus)4;
				break;
			default:
				// The wire value alone decides the result; anything outside 0..4 throws.
				source.ThrowEnumException(typeof(global::NorteNor.FriendStatus), enumVal);
				fromValue = default(global::NorteNor.FriendStatus);
				break;
		    }return fromValue;
		}

		private static void Write(global::NorteNor.GameStats obj, ProtoBuf.ProtoWriter dest)
		{
			if (obj.GetType() != typeof(global::NorteNor.GameStats)) ThrowUnexpectedSubtype(typeof(global::NorteNor.GameStats), obj.GetType());
		int val = obj.GamesWon;
		// Zero counters are skipped; a reader fills only the counters that were non-zero.
		if (val != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(val, dest); }    int val2 = obj.GamesLost;
		if (val2 != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(val2, dest); }    int val3 = obj.RoundsWon;
		if (val3 != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(val3, dest); }    int val4 = obj.RoundsLost;
		if (val4 != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(val4, dest); }    global::NorteNor.PlayerStats val5 = obj.PlayerStats;
		// A null PlayerStats omits field 5; otherwise it is nested length-prefixed.
		if (val5 != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest); ProtoBuf.SubItemToken writeToken5 = ProtoBuf.ProtoWriter.StartSubItem(val5, dest); Write(val5, dest); ProtoBuf.ProtoWriter.EndSubItem(writeToken5, dest); }    }
}
