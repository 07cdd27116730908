public sealed partial class ZalmeVex
	: ProtoBuf.Meta.TypeModel
{
	private static global::NorteNor.Message Read(global::NorteNor.Message obj, global::ProtoBuf.ProtoReader reader)
	{
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0)
			switch(fieldNumber)
			{
			// A base Message field is assigned straight onto obj. No bare Message is constructed
			// here, so a null obj is first passed to ThrowCannotCreateInstance. In the usual
			// order, where a subtype field such as 2500 comes before field 1, obj is already a
			// FriendWhisper by the time ResponseKey is set.
			case 1:
			{
				if(obj == null) ThrowCannotCreateInstance(typeof(global::NorteNor.Message));
				obj.ResponseKey = reader.ReadInt32();
				break;
			}
			// Rank follows the same rule as ResponseKey. It needs an instance created by an
			// earlier subtype field or supplied by the caller.
			case 2:
			{
				if(obj == null) ThrowCannotCreateInstance(typeof(global::NorteNor.Message));
				obj.Rank = reader.ReadInt32();
				break;
			}
			// Field 100 selects the Dialog subtype. If obj is a non-null instance of some other
			// type, a fresh Dialog is created and registered with NoteObject so reference tracking
			// points at it. ProtoReader.Merge then carries the data gathered so far into it, and
			// obj becomes the Dialog.
			case 100:
			{
				if(obj != null && !(obj is global::NorteNor.Dialog))
				{
					global::NorteNor.Dialog created = new global::NorteNor.Dialog();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				// When obj is null the cast yields null, and the Dialog overload of Read receives
				// null. StartSubItem and EndSubItem bracket the nested length-delimited payload,
				// so the inner Read stops at its end and the outer loop resumes after it. Without
				// either call the reader loses its place in the stream.
				global::NorteNor.Dialog value = (global::NorteNor.Dialog)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				// Assigning the result back keeps obj on whatever instance the subtype reader
				// returned, so base fields read later land on that object and it is what the
				// method returns.
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			// KeepAlive uses the Dialog pattern. When two different subtype fields appear, the
			// later one wins. For example, after field 100 obj is a Dialog, so field 200 creates a
			// KeepAlive and merges the Dialog's data into it.
			case 200:
			{
				if(obj != null && !(obj is global::NorteNor.KeepAlive))
				{
					global::NorteNor.KeepAlive created = new global::NorteNor.KeepAlive();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.KeepAlive value = (global::NorteNor.KeepAlive)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			// Field 300 maps to Authenticate. Like fields 400 to 900 below, it differs from the
			// Dialog case only in the type created and cast to.
			case 300:
			{
				if(obj != null && !(obj is global::NorteNor.Authenticate))
				{
					global::NorteNor.Authenticate created = new global::NorteNor.Authenticate();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.Authenticate value = (global::NorteNor.Authenticate)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			case 400:
			{
				if(obj != null && !(obj is global::NorteNor.NewsListing))
				{
					global::NorteNor.NewsListing created = new global::NorteNor.NewsListing();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.NewsListing value = (global::NorteNor.NewsListing)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			case 500:
			{
				if(obj != null && !(obj is global::NorteNor.NoticeListing))
				{
					global::NorteNor.NoticeListing created = new global::NorteNor.NoticeListing();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.NoticeListing value = (global::NorteNor.NoticeListing)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			case 600:
			{
				if(obj != null && !(obj is global::NorteNor.FeedbackSubmit))
				{
					global::NorteNor.FeedbackSubmit created = new global::NorteNor.FeedbackSubmit();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.FeedbackSubmit value = (global::NorteNor.FeedbackSubmit)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			case 700:
			{
				if(obj != null && !(obj is global::NorteNor.StatisticsListing))
				{
					global::NorteNor.StatisticsListing created = new global::NorteNor.StatisticsListing();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.StatisticsListing value = (global::NorteNor.StatisticsListing)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			case 800:
			{
				if(obj != null && !(obj is global::NorteNor.FrameDump))
				{
					global::NorteNor.FrameDump created = new global::NorteNor.FrameDump();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.FrameDump value = (global::NorteNor.FrameDump)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			case 900:
			{
				if(obj != null && !(obj is global::NorteNor.Logout))
				{
					global::NorteNor.Logout created = new global::NorteNor.Logout();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.Logout value = (global::NorteNor.Logout)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			// Field numbers 2100 to 2600 map to the friend-list types. Each one creates its type,
			// or merges into it, exactly as field 100 does for Dialog.
			case 2100:
			{
				if(obj != null && !(obj is global::NorteNor.FriendList))
				{
					global::NorteNor.FriendList created = new global::NorteNor.FriendList();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.FriendList value = (global::NorteNor.FriendList)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			case 2200:
			{
				if(obj != null && !(obj is global::NorteNor.FriendListStatus))
				{
					global::NorteNor.FriendListStatus created = new global::NorteNor.FriendListStatus();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.FriendListStatus value = (global::NorteNor.FriendListStatus)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			case 2300:
			{
				if(obj != null && !(obj is global::NorteNor.FriendListInvites))
				{
					global::NorteNor.FriendListInvites created = new global::NorteNor.FriendListInvites();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.FriendListInvites value = (global::NorteNor.FriendListInvites)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			case 2400:
			{
				if(obj != null && !(obj is global::NorteNor.FriendListRequest))
				{
					global::NorteNor.FriendListRequest created = new global::NorteNor.FriendListRequest();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.FriendListRequest value = (global::NorteNor.FriendListRequest)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			case 2500:
			{
				if(obj != null && !(obj is global::NorteNor.FriendWhisper))
				{
					global::NorteNor.FriendWhisper created = new global::NorteNor.FriendWhisper();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.FriendWhisper value = (global::NorteNor.FriendWhisper)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			case 2600:
			{
				if(obj != null && !(obj is global::NorteNor.FriendInvite))
				{
					global::NorteNor.FriendInvite created = new global::NorteNor.FriendInvite();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.FriendInvite value = (global::NorteNor.FriendInvite)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			// Field numbers 3400 to 4400 map to the matchmaking types, with the same
			// create-or-merge step and sub-item bracketing as the cases above.
			case 3400:
			{
				if(obj != null && !(obj is global::NorteNor.MatchmakingSoloStart))
				{
					global::NorteNor.MatchmakingSoloStart created = new global::NorteNor.MatchmakingSoloStart();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.MatchmakingSoloStart value = (global::NorteNor.MatchmakingSoloStart)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			case 3500:
			{
				if(obj != null && !(obj is global::NorteNor.MatchmakingCancel))
				{
					global::NorteNor.MatchmakingCancel created = new global::NorteNor.MatchmakingCancel();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.MatchmakingCancel value = (global::NorteNor.MatchmakingCancel)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			case 3600:
			{
				if(obj != null && !(obj is global::NorteNor.MatchmakingStatus))
				{
					global::NorteNor.MatchmakingStatus created = new global::NorteNor.MatchmakingStatus();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.MatchmakingStatus value = (global::NorteNor.MatchmakingStatus)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			case 3700:
			{
				if(obj != null && !(obj is global::NorteNor.MatchmakingReconnectBegin))
				{
					global::NorteNor.MatchmakingReconnectBegin created = new global::NorteNor.MatchmakingReconnectBegin();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.MatchmakingReconnectBegin value = (global::NorteNor.MatchmakingReconnectBegin)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			case 3800:
			{
				if(obj != null && !(obj is global::NorteNor.MatchmakingReconnectEnd))
				{
					global::NorteNor.MatchmakingReconnectEnd created = new global::NorteNor.MatchmakingReconnectEnd();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.MatchmakingReconnectEnd value = (global::NorteNor.MatchmakingReconnectEnd)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			case 3900:
			{
				if(obj != null && !(obj is global::NorteNor.MatchmakingGroupCreate))
				{
					global::NorteNor.MatchmakingGroupCreate created = new global::NorteNor.MatchmakingGroupCreate();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.MatchmakingGroupCreate value = (global::NorteNor.MatchmakingGroupCreate)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			case 4000:
			{
				if(obj != null && !(obj is global::NorteNor.MatchmakingGroupJoin))
				{
					global::NorteNor.MatchmakingGroupJoin created = new global::NorteNor.MatchmakingGroupJoin();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.MatchmakingGroupJoin value = (global::NorteNor.MatchmakingGroupJoin)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			case 4100:
			{
				if(obj != null && !(obj is global::NorteNor.MatchmakingGroupLeave))
				{
					global::NorteNor.MatchmakingGroupLeave created = new global::NorteNor.MatchmakingGroupLeave();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.MatchmakingGroupLeave value = (global::NorteNor.MatchmakingGroupLeave)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			case 4200:
			{
				if(obj != null && !(obj is global::NorteNor.MatchmakingGroupStart))
				{
					global::NorteNor.MatchmakingGroupStart created = new global::NorteNor.MatchmakingGroupStart();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.MatchmakingGroupStart value = (global::NorteNor.MatchmakingGroupStart)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			case 4300:
			{
				if(obj != null && !(obj is global::NorteNor.MatchmakingGroupInvite))
				{
					global::NorteNor.MatchmakingGroupInvite created = new global::NorteNor.MatchmakingGroupInvite();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.MatchmakingGroupInvite value = (global::NorteNor.MatchmakingGroupInvite)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			case 4400:
			{
				if(obj != null && !(obj is global::NorteNor.MatchmakingGroupUpdate))
				{
					global::NorteNor.MatchmakingGroupUpdate created = new global::NorteNor.MatchmakingGroupUpdate();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, created);
				}
				global::NorteNor.MatchmakingGroupUpdate value = (global::NorteNor.MatchmakingGroupUpdate)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			// Here no LobbyMessage is constructed when obj has another type. Instead
			// ThrowCannotCreateInstance is called with LobbyMessage, and Merge is given null as
			// its target. When obj is null or already a LobbyMessage, this block is skipped and
			// the payload is read like the other subtypes.
			case 5000:
			{
				if(obj != null && !(obj is global::NorteNor.LobbyMessage))
				{
					ThrowCannotCreateInstance(typeof(global::NorteNor.LobbyMessage));
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, null);
				}
				global::NorteNor.LobbyMessage value = (global::NorteNor.LobbyMessage)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			// ChatMessage at field 8000 is handled in the same way as LobbyMessage: nothing is
			// constructed for it in this method.
			case 8000:
			{
				if(obj != null && !(obj is global::NorteNor.ChatMessage))
				{
					ThrowCannotCreateInstance(typeof(global::NorteNor.ChatMessage));
					obj = (global::NorteNor.Message)ProtoBuf.ProtoReader.Merge(reader, obj, null);
				}
				global::NorteNor.ChatMessage value = (global::NorteNor.ChatMessage)obj;
				ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
				obj = Read(value, reader);
				ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				break;
			}
			// Unknown field numbers are skipped with SkipField, so unrecognised fields do not stop
			// parsing. The same null check as for the base fields comes first.
			default:
				if(obj == null) ThrowCannotCreateInstance(typeof(global::NorteNor.Message));
				reader.SkipField();
				break;
		}
		// An empty payload reaches this point without running any case. A null obj then goes to
		// ThrowCannotCreateInstance, and a non-null obj is returned unchanged.
		if(obj == null) ThrowCannotCreateInstance(typeof(global::NorteNor.Message));
		return obj;
	}

	/// <summary>
	/// Only an object whose runtime type is exactly FriendListInvites passes this check. A derived
	/// instance is handed to ThrowUnexpectedSubtype instead.
	/// </summary>
	private static void Write(global::NorteNor.FriendListInvites obj, ProtoBuf.ProtoWriter writer)
	{
        if(obj.GetType() != typeof(global::NorteNor.FriendListInvites))
            ThrowUnexpectedSubtype(typeof(global::NorteNor.FriendListInvites), obj.GetType());
		// A null Invites array writes no bytes at all. After a round trip, Invites is left as a
		// freshly constructed FriendListInvites has it, which is the same result as writing an
		// empty array.
		global::NorteNor.FriendListInvites.Invite[] tmp = obj.Invites;
		if(tmp != null)
		for(int i = 0; i < tmp.Length; i++)
		{
			// Null entries are skipped. For example, a three-element array with one null is
			// written as two entries and reads back with length 2.
			if(tmp[i] == null) continue;
			// Each element is written as its own field-1 record with length-delimited wire type,
			// which is the non-packed repeated layout the reader's loop expects. StartSubItem and
			// EndSubItem produce the length prefix around the nested Write.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem(tmp[i], writer);
			Write(tmp[i], writer);
			ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
		}
	}

	/// <summary>
	/// The instance is created up front and registered with NoteObject, so this reader never
	/// returns null, even for an empty payload.
	/// </summary>
	private static global::NorteNor.FriendListInvites Read(global::NorteNor.FriendListInvites obj, global::ProtoBuf.ProtoReader reader)
	{
		if(obj == null)
		{
			obj = new global::NorteNor.FriendListInvites();
			global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0)
			switch(fieldNumber)
			{
			// Field-1 entries are gathered while they arrive back to back. TryReadFieldHeader
			// consumes the next header only if it carries the same field number, so the do-while
			// stops at the first other field or at the end of the payload.
			case 1:
				int newFieldNumber = reader.FieldNumber;
				System.Collections.Generic.List<global::NorteNor.FriendListInvites.Invite> list = new System.Collections.Generic.List<global::NorteNor.FriendListInvites.Invite>();
				do
				{
					ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
					// Each Invite is read with a null target, so its overload supplies the object.
					// The sub-item token limits that read to exactly one entry's bytes.
					global::NorteNor.FriendListInvites.Invite invite = Read((global::NorteNor.FriendListInvites.Invite)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
					list.Add(invite);
				}
				while(reader.TryReadFieldHeader(newFieldNumber));
				// For example, three consecutive field-1 entries give a list of 3, which is copied
				// into a three-element array. Assigning it replaces obj.Invites, so a later run of
				// field 1 that follows some other field overwrites the earlier run rather than
				// appending to it.
				global::NorteNor.FriendListInvites.Invite[] invites = new global::NorteNor.FriendListInvites.Invite[list.Count];
				list.CopyTo(invites, 0);
				obj.Invites = invites;
				break;
			// Any other field number is skipped, and Invites keeps whatever a field-1 run
			// assigned.
			default:
				reader.SkipField();
				break;
			}
		return obj;
	}

	/// <summary>
	/// The runtime type must be exactly FriendListRequest. After that check, two 64-bit varint
	/// fields are written, and each is omitted when its value is zero.
	/// </summary>
	private static void Write(global::NorteNor.FriendListRequest obj, ProtoBuf.ProtoWriter writer)
	{
        if(obj.GetType() != typeof(global::NorteNor.FriendListRequest))
            ThrowUnexpectedSubtype(typeof(global::NorteNor.FriendListRequest), obj.GetType());
		long tmp = obj.ListVersion;
		// For example, ListVersion 5 with StatusVersion 0 writes only field 1 with the value 5,
		// and the reader then leaves StatusVersion as constructed. A negative value is still
		// written and takes ten bytes as a 64-bit varint.
		if(tmp != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(tmp, writer);
		}
		long tmp2 = obj.StatusVersion;
		if(tmp2 != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(tmp2, writer);
		}
	}

	/// <summary>
	/// The FriendListRequest instance is created lazily by whichever field arrives first, and it is
	/// registered with NoteObject at that moment. Field numbers other than 1 and 2 are skipped.
	/// </summary>
	private static global::NorteNor.FriendListRequest Read(global::NorteNor.FriendListRequest obj, global::ProtoBuf.ProtoReader reader)
	{
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0)
			switch(fieldNumber)
			{
			case 1:
				if(obj == null)
				{
					obj = new global::NorteNor.FriendListRequest();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				// ReadInt64 matches the WriteInt64 used when writing. If the same field appears
				// twice, the later value overwrites the earlier one.
				obj.ListVersion = reader.ReadInt64();
				break;
			case 2:
				if(obj == null)
				{
					obj = new global::NorteNor.FriendListRequest();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				obj.StatusVersion = reader.ReadInt64();
				break;
			default:
				if(obj == null)
				{
					obj = new global::NorteNor.FriendListRequest();
					global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				reader.SkipField();
				break;
			}
		// An empty payload runs no case, so a new instance with both versions as constructed is
		// made here. As a result the method never returns null.
		if(obj == null)
		{
			obj = new global::NorteNor.FriendListRequest();
			global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// After the same exact-type check, FriendWhisper's two string fields are written with
	/// length-delimited wire type.
	/// </summary>
	private static void Write(global::NorteNor.FriendWhisper obj, ProtoBuf.ProtoWriter writer)
	{
        if(obj.GetType() != typeof(global::NorteNor.FriendWhisper))
            ThrowUnexpectedSubtype(typeof(global::NorteNor.FriendWhisper), obj.GetType());
		string tmp = obj.Username;
		// Only null is omitted. An empty string is not null, so it is written as field 1 with zero
		// length and reads back as empty rather than absent.
		if(tmp != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(tmp, writer);
		}
		string tmp2 = obj.Message;
		// Message follows the same null-only omission rule, written as field 2.
		if(tmp2 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(tmp2, writer);
		}
	}
}
