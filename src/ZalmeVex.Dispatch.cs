/*
 * Maps 56 message types to integer keys, and dispatches serializing and deserializing a value by
 * key to a Write or Read overload for one type, as a subclass of the protobuf-net TypeModel. The
 * static constructor fills knownTypes once, before any member of the class is used. The two
 * overrides then take a key and cast the untyped value to the type that key names. Forty-two of
 * the types share key 41, so a key looked up for any of them selects the Message case in both
 * switches. Deserialize sends four keys through helpers that take the value uncast and replace a
 * null one with a default before reading.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ZalmeVex : TypeModel {
	/// <summary>
	/// Runs once, before the first use of ZalmeVex, so knownTypes is complete before any lookup.
	/// Dictionary.Add throws ArgumentException on a repeated type, so each type may appear only
	/// once here. Adding or moving an entry means updating the matching case in both Serialize and
	/// Deserialize.
	/// </summary>
	static ZalmeVex() {
		// The initial capacity of 56 matches the 56 entries added below: 42 on key 41 and 14 on
		// keys 42 to 55. The table is therefore filled without resizing, and adding types past
		// that count only costs a resize.
		knownTypes=new Dictionary<System.Type, int>(56);
		// Every type from here through Message gets key 41, not the number of its own case from 0
		// to 40. A key taken from this table for any of them therefore selects case 41, which
		// casts to NorteNor.Message and calls the Write or Read for that type. For example,
		// Authenticate looks up 41, so Serialize runs case 41 rather than case 0.
		knownTypes.Add(typeof(NorteNor.Authenticate), 41);
		knownTypes.Add(typeof(NorteNor.FriendListInvites), 41);
		knownTypes.Add(typeof(NorteNor.FriendListRequest), 41);
		knownTypes.Add(typeof(NorteNor.FriendWhisper), 41);
		knownTypes.Add(typeof(NorteNor.FriendInvite), 41);
		knownTypes.Add(typeof(NorteNor.MatchmakingSoloStart), 41);
		knownTypes.Add(typeof(NorteNor.MatchmakingCancel), 41);
		knownTypes.Add(typeof(NorteNor.MatchmakingStatus), 41);
		knownTypes.Add(typeof(NorteNor.MatchmakingReconnectBegin), 41);
		knownTypes.Add(typeof(NorteNor.MatchmakingReconnectEnd), 41);
		knownTypes.Add(typeof(NorteNor.MatchmakingGroupCreate), 41);
		knownTypes.Add(typeof(NorteNor.MatchmakingGroupJoin), 41);
		knownTypes.Add(typeof(NorteNor.MatchmakingGroupLeave), 41);
		knownTypes.Add(typeof(NorteNor.MatchmakingGroupStart), 41);
		knownTypes.Add(typeof(NorteNor.MatchmakingGroupInvite), 41);
		knownTypes.Add(typeof(NorteNor.MatchmakingGroupUpdate), 41);
		knownTypes.Add(typeof(NorteNor.LobbyMessage), 41);
		knownTypes.Add(typeof(NorteNor.LobbyGameDone), 41);
		knownTypes.Add(typeof(NorteNor.LobbyCharacterSelect), 41);
		knownTypes.Add(typeof(NorteNor.LobbyPickCharacter), 41);
		knownTypes.Add(typeof(NorteNor.LobbyPlayerUpdate), 41);
		knownTypes.Add(typeof(NorteNor.LobbyOpen), 41);
		knownTypes.Add(typeof(NorteNor.LobbyChatMessage), 41);
		knownTypes.Add(typeof(NorteNor.LobbyGameStarting), 41);
		knownTypes.Add(typeof(NorteNor.LobbyGameRunning), 41);
		knownTypes.Add(typeof(NorteNor.LobbyReadyCheck), 41);
		knownTypes.Add(typeof(NorteNor.LobbyError), 41);
		knownTypes.Add(typeof(NorteNor.ChatMessage), 41);
		knownTypes.Add(typeof(NorteNor.ChatMessageUser), 41);
		knownTypes.Add(typeof(NorteNor.ChatMessageJoin), 41);
		knownTypes.Add(typeof(NorteNor.ChatMessageLeave), 41);
		knownTypes.Add(typeof(NorteNor.Dialog), 41);
		knownTypes.Add(typeof(NorteNor.KeepAlive), 41);
		knownTypes.Add(typeof(NorteNor.NewsListing), 41);
		knownTypes.Add(typeof(NorteNor.NoticeListing), 41);
		knownTypes.Add(typeof(NorteNor.FeedbackSubmit), 41);
		knownTypes.Add(typeof(NorteNor.StatisticsListing), 41);
		knownTypes.Add(typeof(NorteNor.FrameDump), 41);
		knownTypes.Add(typeof(NorteNor.Logout), 41);
		knownTypes.Add(typeof(NorteNor.FriendList), 41);
		knownTypes.Add(typeof(NorteNor.FriendListStatus), 41);
		knownTypes.Add(typeof(NorteNor.Message), 41);
		// From here on each type has its own key, one per line, rising from 42 to 55. That number
		// is the same case label in Serialize and in Deserialize; for example, NetworkQoS maps to
		// 55, which selects case 55 in both switches.
		knownTypes.Add(typeof(NorteNor.CharacterStats), 42);
		knownTypes.Add(typeof(NorteNor.DialogModes), 43);
		knownTypes.Add(typeof(NorteNor.Feedback), 44);
		knownTypes.Add(typeof(NorteNor.FriendListInvites.Invite), 45);
		knownTypes.Add(typeof(NorteNor.FriendStatus), 46);
		knownTypes.Add(typeof(NorteNor.GameStats), 47);
		knownTypes.Add(typeof(NorteNor.LobbyGameResult), 48);
		knownTypes.Add(typeof(NorteNor.LobbyPlayer), 49);
		knownTypes.Add(typeof(NorteNor.MatchResult), 50);
		knownTypes.Add(typeof(NorteNor.News), 51);
		knownTypes.Add(typeof(NorteNor.Notice), 52);
		knownTypes.Add(typeof(NorteNor.PlayerStats), 53);
		knownTypes.Add(typeof(NorteNor.AccountMatchmakingStatus), 54);
		knownTypes.Add(typeof(NorteNor.NetworkQoS), 55);
	}
	/// <summary>
	/// Casts value to the type the key names and passes it, with the writer, to the Write overload
	/// for that type. The cast fails with InvalidCastException when value is of an incompatible
	/// type, so the key and the value must agree.
	/// </summary>
	protected override void Serialize(int key, object value, ProtoWriter writer) {
		// A key outside 0 to 55 matches no case, so the method returns without writing anything
		// and without raising an error.
		switch (key) {
			case 0: Write((global::NorteNor.Authenticate) value, writer); break;
			case 1: Write((global::NorteNor.FriendListInvites) value, writer); break;
			case 2: Write((global::NorteNor.FriendListRequest) value, writer); break;
			case 3: Write((global::NorteNor.FriendWhisper) value, writer); break;
			case 4: Write((global::NorteNor.FriendInvite) value, writer); break;
			case 5: Write((global::NorteNor.MatchmakingSoloStart) value, writer); break;
			case 6: Write((global::NorteNor.MatchmakingCancel) value, writer); break;
			case 7: Write((global::NorteNor.MatchmakingStatus) value, writer); break;
			case 8: Write((global::NorteNor.MatchmakingReconnectBegin) value, writer); break;
			case 9: Write((global::NorteNor.MatchmakingReconnectEnd) value, writer); break;
			case 10: Write((global::NorteNor.MatchmakingGroupCreate) value, writer); break;
			case 11: Write((global::NorteNor.MatchmakingGroupJoin) value, writer); break;
			case 12: Write((global::NorteNor.MatchmakingGroupLeave) value, writer); break;
			case 13: Write((global::NorteNor.MatchmakingGroupStart) value, writer); break;
			case 14: Write((global::NorteNor.MatchmakingGroupInvite) value, writer); break;
			case 15: Write((global::NorteNor.MatchmakingGroupUpdate) value, writer); break;
			case 16: Write((global::NorteNor.LobbyMessage) value, writer); break;
			case 17: Write((global::NorteNor.LobbyGameDone) value, writer); break;
			case 18: Write((global::NorteNor.LobbyCharacterSelect) value, writer); break;
			case 19: Write((global::NorteNor.LobbyPickCharacter) value, writer); break;
			case 20: Write((global::NorteNor.LobbyPlayerUpdate) value, writer); break;
			case 21: Write((global::NorteNor.LobbyOpen) value, writer); break;
			case 22: Write((global::NorteNor.LobbyChatMessage) value, writer); break;
			case 23: Write((global::NorteNor.LobbyGameStarting) value, writer); break;
			case 24: Write((global::NorteNor.LobbyGameRunning) value, writer); break;
			case 25: Write((global::NorteNor.LobbyReadyCheck) value, writer); break;
			case 26: Write((global::NorteNor.LobbyError) value, writer); break;
			case 27: Write((global::NorteNor.ChatMessage) value, writer); break;
			case 28: Write((global::NorteNor.ChatMessageUser) value, writer); break;
			case 29: Write((global::NorteNor.ChatMessageJoin) value, writer); break;
			case 30: Write((global::NorteNor.ChatMessageLeave) value, writer); break;
			case 31: Write((global::NorteNor.Dialog) value, writer); break;
			case 32: Write((global::NorteNor.KeepAlive) value, writer); break;
			case 33: Write((global::NorteNor.NewsListing) value, writer); break;
			case 34: Write((global::NorteNor.NoticeListing) value, writer); break;
			case 35: Write((global::NorteNor.FeedbackSubmit) value, writer); break;
			case 36: Write((global::NorteNor.StatisticsListing) value, writer); break;
			case 37: Write((global::NorteNor.FrameDump) value, writer); break;
			case 38: Write((global::NorteNor.Logout) value, writer); break;
			case 39: Write((global::NorteNor.FriendList) value, writer); break;
			case 40: Write((global::NorteNor.FriendListStatus) value, writer); break;
			case 41: Write((global::NorteNor.Message) value, writer); break;
			case 42: Write((global::NorteNor.CharacterStats) value, writer); break;
			case 43: Write((global::NorteNor.DialogModes) value, writer); break;
			case 44: Write((global::NorteNor.Feedback) value, writer); break;
			case 45: Write((global::NorteNor.FriendListInvites.Invite) value, writer); break;
			case 46: Write((global::NorteNor.FriendStatus) value, writer); break;
			case 47: Write((global::NorteNor.GameStats) value, writer); break;
			case 48: Write((global::NorteNor.LobbyGameResult) value, writer); break;
			case 49: Write((global::NorteNor.LobbyPlayer) value, writer); break;
			case 50: Write((global::NorteNor.MatchResult) value, writer); break;
			case 51: Write((global::NorteNor.News) value, writer); break;
			case 52: Write((global::NorteNor.Notice) value, writer); break;
			case 53: Write((global::NorteNor.PlayerStats) value, writer); break;
			case 54: Write((global::NorteNor.AccountMatchmakingStatus) value, writer); break;
			case 55: Write((global::NorteNor.NetworkQoS) value, writer); break;
		}
	}
	/// <summary>
	/// Uses the same key numbering as Serialize. The value is an existing instance or null, and it
	/// goes with the reader to the Read overload for that type. Whatever Read returns becomes the
	/// result, typed as object.
	/// </summary>
	protected override object Deserialize(int key, object value, ProtoReader reader) {
		switch (key) {
			case 0: return Read((global::NorteNor.Authenticate) value, reader);
			case 1: return Read((global::NorteNor.FriendListInvites) value, reader);
			case 2: return Read((global::NorteNor.FriendListRequest) value, reader);
			case 3: return Read((global::NorteNor.FriendWhisper) value, reader);
			case 4: return Read((global::NorteNor.FriendInvite) value, reader);
			case 5: return Read((global::NorteNor.MatchmakingSoloStart) value, reader);
			case 6: return Read((global::NorteNor.MatchmakingCancel) value, reader);
			case 7: return Read((global::NorteNor.MatchmakingStatus) value, reader);
			case 8: return Read((global::NorteNor.MatchmakingReconnectBegin) value, reader);
			case 9: return Read((global::NorteNor.MatchmakingReconnectEnd) value, reader);
			case 10: return Read((global::NorteNor.MatchmakingGroupCreate) value, reader);
			case 11: return Read((global::NorteNor.MatchmakingGroupJoin) value, reader);
			case 12: return Read((global::NorteNor.MatchmakingGroupLeave) value, reader);
			case 13: return Read((global::NorteNor.MatchmakingGroupStart) value, reader);
			case 14: return Read((global::NorteNor.MatchmakingGroupInvite) value, reader);
			case 15: return Read((global::NorteNor.MatchmakingGroupUpdate) value, reader);
			case 16: return Read((global::NorteNor.LobbyMessage) value, reader);
			case 17: return Read((global::NorteNor.LobbyGameDone) value, reader);
			case 18: return Read((global::NorteNor.LobbyCharacterSelect) value, reader);
			case 19: return Read((global::NorteNor.LobbyPickCharacter) value, reader);
			case 20: return Read((global::NorteNor.LobbyPlayerUpdate) value, reader);
			case 21: return Read((global::NorteNor.LobbyOpen) value, reader);
			case 22: return Read((global::NorteNor.LobbyChatMessage) value, reader);
			case 23: return Read((global::NorteNor.LobbyGameStarting) value, reader);
			case 24: return Read((global::NorteNor.LobbyGameRunning) value, reader);
			case 25: return Read((global::NorteNor.LobbyReadyCheck) value, reader);
			case 26: return Read((global::NorteNor.LobbyError) value, reader);
			case 27: return Read((global::NorteNor.ChatMessage) value, reader);
			case 28: return Read((global::NorteNor.ChatMessageUser) value, reader);
			case 29: return Read((global::NorteNor.ChatMessageJoin) value, reader);
			case 30: return Read((global::NorteNor.ChatMessageLeave) value, reader);
			case 31: return Read((global::NorteNor.Dialog) value, reader);
			case 32: return Read((global::NorteNor.KeepAlive) value, reader);
			case 33: return Read((global::NorteNor.NewsListing) value, reader);
			case 34: return Read((global::NorteNor.NoticeListing) value, reader);
			case 35: return Read((global::NorteNor.FeedbackSubmit) value, reader);
			case 36: return Read((global::NorteNor.StatisticsListing) value, reader);
			case 37: return Read((global::NorteNor.FrameDump) value, reader);
			case 38: return Read((global::NorteNor.Logout) value, reader);
			case 39: return Read((global::NorteNor.FriendList) value, reader);
			case 40: return Read((global::NorteNor.FriendListStatus) value, reader);
			case 41: return Read((global::NorteNor.Message) value, reader);
			case 42: return Read((global::NorteNor.CharacterStats) value, reader);
			// Keys 43, 46, 54 and 55 go through the helpers below, which receive the object
			// uncast. A null value therefore never reaches a direct cast for those four types.
			case 43: return ReadDialogModes(value, reader);
			case 44: return Read((global::NorteNor.Feedback) value, reader);
			case 45: return Read((global::NorteNor.FriendListInvites.Invite) value, reader);
			case 46: return ReadFriendStatus(value, reader);
			case 47: return Read((global::NorteNor.GameStats) value, reader);
			case 48: return Read((global::NorteNor.LobbyGameResult) value, reader);
			case 49: return Read((global::NorteNor.LobbyPlayer) value, reader);
			case 50: return Read((global::NorteNor.MatchResult) value, reader);
			case 51: return Read((global::NorteNor.News) value, reader);
			case 52: return Read((global::NorteNor.Notice) value, reader);
			case 53: return Read((global::NorteNor.PlayerStats) value, reader);
			case 54: return ReadAccountMatchmakingStatus(value, reader);
			case 55: return ReadNetworkQoS(value, reader);
		}
		// Reached only for a key with no case, such as -1 or 56, and the caller then gets null
		// rather than an exception.
		return null;
	}
	/// <summary>
	/// Casts value only when it is not null, and otherwise passes default(DialogModes) to Read. If
	/// DialogModes is a value type, casting a null object would unbox it and throw
	/// NullReferenceException. Its default is then the zero value, so a missing prior value reads
	/// into a zero-initialized one.
	/// </summary>
	internal static object ReadDialogModes(object value, ProtoReader reader) {
		if (value != null) return Read((global::NorteNor.DialogModes) value, reader);
		return Read(default(global::NorteNor.DialogModes), reader);
	}
	/// <summary>
	/// Applies the same null guard as ReadDialogModes, for FriendStatus. A non-null value is cast
	/// and passed through, and a null one is replaced by default(FriendStatus) before Read runs.
	/// </summary>
	internal static object ReadFriendStatus(object value, ProtoReader reader) {
		if (value != null) return Read((global::NorteNor.FriendStatus) value, reader);
		return Read(default(global::NorteNor.FriendStatus), reader);
	}
	/// <summary>
	/// Applies the same pattern to AccountMatchmakingStatus, for case 54 of Deserialize. Because
	/// the cast sits behind the null test, the two calls differ only in which instance Read starts
	/// from.
	/// </summary>
	internal static object ReadAccountMatchmakingStatus(object value, ProtoReader reader) {
		if (value != null) return Read((global::NorteNor.AccountMatchmakingStatus) value, reader);
		return Read(default(global::NorteNor.AccountMatchmakingStatus), reader);
	}
	/// <summary>
	/// Applies the same pattern to NetworkQoS, for case 55 of Deserialize. Like the other three
	/// helpers it is internal static, so other code in the assembly can read this type from an
	/// untyped, possibly null prior value.
	/// </summary>
	internal static object ReadNetworkQoS(object value, ProtoReader reader) {
		if (value != null) return Read((global::NorteNor.NetworkQoS) value, reader);
		return Read(default(global::NorteNor.NetworkQoS), reader);
	}
}
