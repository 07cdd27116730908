/*
 * Converts lobby and matchmaking messages to and from the protobuf wire format using
 * protobuf-net's ProtoReader and ProtoWriter. For the LobbyMessage hierarchy, Write finds the
 * concrete subtype and nests its body under that subtype's own field number (5100 to 6000 in steps
 * of 100), then writes LobbyId as field 1 at the outer level; Read maps each of those field
 * numbers back to the matching subtype Read. The other Read methods share one shape: they loop
 * over field headers, create the object when the first field arrives, skip unknown fields, and
 * return a fresh instance when the input is empty. Write methods omit fields that hold their
 * default value, so zero, false, Guid.Empty and null are not written, and a reader leaves those
 * members untouched.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using NorteNor;
public sealed partial class ZalmeVex : TypeModel
{
/// <summary>
/// Fills or creates a MatchmakingGroupUpdate, where field 1 is a repeated string that is appended
/// to Members rather than replacing it; any other field is skipped.
/// </summary>
private static global::NorteNor.MatchmakingGroupUpdate Read(global::NorteNor.MatchmakingGroupUpdate value, ProtoReader source)
{
// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the loop.
while (source.ReadFieldHeader() > 0)
switch (source.FieldNumber)
{
case 1:
if(value == null)
{
value = new global::NorteNor.MatchmakingGroupUpdate();ProtoReader.NoteObject(value, source);
}
{string[] oldVal = value.Members;
// The field number is kept so the do-while below consumes only the headers that come straight
// after with the same number; a later, separate run of field 1 re-enters this case and appends
// again.
List<string> _tmpList_ = new List<string>();int field = source.FieldNumber;
do { _tmpList_.Add(source.ReadString());
}
while (source.TryReadFieldHeader(field));int oldLen = oldVal==null ? 0 : oldVal.Length;
// Existing entries come first. For example, with Members ["a"] and the stream holding field 1 "b"
// and then field 1 "c", the list is [b, c], arr has length 1 + 2 = 3, and Members becomes [a, b,
// c].
string[] arr = new string[oldLen + _tmpList_.Count];
if(oldLen != 0) oldVal.CopyTo(arr, 0);
_tmpList_.CopyTo(arr, oldLen);
// arr is never null at this point, so Members is always reassigned whenever field 1 appears.
if(arr != null)
{
value.Members = arr;
}}
continue;
default:
if(value == null)
{
// Unknown fields still cause the object to be created, so a message made only of unknown fields
// returns an instance, not null.
value = new global::NorteNor.MatchmakingGroupUpdate();ProtoReader.NoteObject(value, source);
}
source.SkipField();
break;
}
// Covers input with no fields at all; the caller always gets a non-null MatchmakingGroupUpdate
// back.
if(value == null)
{
value = new global::NorteNor.MatchmakingGroupUpdate();ProtoReader.NoteObject(value, source);
}
return value;
}
/// <summary>
/// Writes a LobbyMessage by wrapping its subtype's body in a length-prefixed field keyed to that
/// subtype, and then writes the shared LobbyId.
/// </summary>
private static void Write(global::NorteNor.LobbyMessage value, ProtoWriter dest)
{
// The subtypes are tested in this order and the first match wins, so at most one subtype field is
// written per message.
if(value is global::NorteNor.LobbyError)
{ProtoWriter.WriteFieldHeader(5100, WireType.String, dest);
// The null passed to StartSubItem skips the recursion check for the nested body; the body is
// length-prefixed under the String wire type.
SubItemToken token = ProtoWriter.StartSubItem(null, dest);Write((global::NorteNor.LobbyError)value, dest);
ProtoWriter.EndSubItem(token, dest);}
else if(value is global::NorteNor.LobbyChatMessage)
{ProtoWriter.WriteFieldHeader(5200, WireType.String, dest);
SubItemToken token = ProtoWriter.StartSubItem(null, dest);Write((global::NorteNor.LobbyChatMessage)value, dest);
ProtoWriter.EndSubItem(token, dest);}
else if(value is global::NorteNor.LobbyPickCharacter)
{ProtoWriter.WriteFieldHeader(5300, WireType.String, dest);
SubItemToken token = ProtoWriter.StartSubItem(null, dest);Write((global::NorteNor.LobbyPickCharacter)value, dest);
ProtoWriter.EndSubItem(token, dest);}
else if(value is global::NorteNor.LobbyPlayerUpdate)
{ProtoWriter.WriteFieldHeader(5400, WireType.String, dest);
SubItemToken token = ProtoWriter.StartSubItem(null, dest);Write((global::NorteNor.LobbyPlayerUpdate)value, dest);
ProtoWriter.EndSubItem(token, dest);}
else if(value is global::NorteNor.LobbyOpen)
{ProtoWriter.WriteFieldHeader(5500, WireType.String, dest);
SubItemToken token = ProtoWriter.StartSubItem(null, dest);Write((global::NorteNor.LobbyOpen)value, dest);
ProtoWriter.EndSubItem(token, dest);}
else if(value is global::NorteNor.LobbyCharacterSelect)
{ProtoWriter.WriteFieldHeader(5600, WireType.String, dest);
SubItemToken token = ProtoWriter.StartSubItem(null, dest);Write((global::NorteNor.LobbyCharacterSelect)value, dest);
ProtoWriter.EndSubItem(token, dest);}
else if(value is global::NorteNor.LobbyGameStarting)
{ProtoWriter.WriteFieldHeader(5700, WireType.String, dest);
SubItemToken token = ProtoWriter.StartSubItem(null, dest);Write((global::NorteNor.LobbyGameStarting)value, dest);
ProtoWriter.EndSubItem(token, dest);}
else if(value is global::NorteNor.LobbyGameRunning)
{ProtoWriter.WriteFieldHeader(5800, WireType.String, dest);
SubItemToken token = ProtoWriter.StartSubItem(null, dest);Write((global::NorteNor.LobbyGameRunning)value, dest);
ProtoWriter.EndSubItem(token, dest);}
else if(value is global::NorteNor.LobbyReadyCheck)
{ProtoWriter.WriteFieldHeader(5900, WireType.String, dest);
SubItemToken token = ProtoWriter.StartSubItem(null, dest);Write((global::NorteNor.LobbyReadyCheck)value, dest);
ProtoWriter.EndSubItem(token, dest);}
else if(value is global::NorteNor.LobbyGameDone)
{ProtoWriter.WriteFieldHeader(6000, WireType.String, dest);
SubItemToken token = ProtoWriter.StartSubItem(null, dest);Write((global::NorteNor.LobbyGameDone)value, dest);
ProtoWriter.EndSubItem(token, dest);}
else if(value.GetType() != typeof(global::NorteNor.LobbyMessage)){TypeModel.ThrowUnexpectedSubtype(typeof(global::NorteNor.LobbyMessage), value.GetType());}
// LobbyId goes after the subtype block. A reader therefore meets the subtype field first and has
// an instance ready when field 1 arrives.
Guid lobbyId = value.LobbyId;
// Guid.Empty is not written, so reading the message back leaves LobbyId as the new object's
// default.
if(lobbyId != Guid.Empty) {ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
BclHelpers.WriteGuid(lobbyId, dest);}
}
/// <summary>
/// Rebuilds a LobbyMessage. The concrete subtype is chosen by the first subtype field seen, because
/// the base type can't be created here.
/// </summary>
private static global::NorteNor.LobbyMessage Read(global::NorteNor.LobbyMessage value, ProtoReader source)
{
while (source.ReadFieldHeader() > 0)
switch (source.FieldNumber)
{
case 1:
// If field 1 comes before any subtype field and the caller passed null, there is no object to put
// LobbyId on, and this throws.
if(value == null) TypeModel.ThrowCannotCreateInstance(typeof(global::NorteNor.LobbyMessage));
{Guid field = BclHelpers.ReadGuid(source);
value.LobbyId = field;}
continue;
case 5100:
// When an instance of another type already exists, for example a base LobbyMessage holding
// LobbyId, a new LobbyError is created and Merge moves the fields already read onto it. The cast
// below then succeeds.
if(value != null && !(value is global::NorteNor.LobbyError))
{
global::NorteNor.LobbyError newValue = new global::NorteNor.LobbyError();ProtoReader.NoteObject(newValue, source);
value = (global::NorteNor.LobbyMessage)ProtoReader.Merge(source, value, newValue);
}
{global::NorteNor.LobbyError field = (global::NorteNor.LobbyError)value;
// If value was null, field is null too and the subtype Read creates the instance. Assigning its
// result back to value makes later fields, such as LobbyId, land on that object.
SubItemToken token = ProtoReader.StartSubItem(source);value = Read(field, source);
ProtoReader.EndSubItem(token, source);}
continue;
case 5200:
if(value != null && !(value is global::NorteNor.LobbyChatMessage))
{
global::NorteNor.LobbyChatMessage newValue = new global::NorteNor.LobbyChatMessage();ProtoReader.NoteObject(newValue, source);
value = (global::NorteNor.LobbyMessage)ProtoReader.Merge(source, value, newValue);
}
{global::NorteNor.LobbyChatMessage field = (global::NorteNor.LobbyChatMessage)value;
// Same pattern as LobbyError: the nested body is read between StartSubItem and EndSubItem, so its
// length prefix limits how far the subtype Read can go.
SubItemToken token = ProtoReader.StartSubItem(source);value = Read(field, source);
ProtoReader.EndSubItem(token, source);}
continue;
case 5300:
if(value != null && !(value is global::NorteNor.LobbyPickCharacter))
{
global::NorteNor.LobbyPickCharacter newValue = new global::NorteNor.LobbyPickCharacter();ProtoReader.NoteObject(newValue, source);
value = (global::NorteNor.LobbyMessage)ProtoReader.Merge(source, value, newValue);
}
{global::NorteNor.LobbyPickCharacter field = (global::NorteNor.LobbyPickCharacter)value;
SubItemToken token = ProtoReader.StartSubItem(source);value = Read(field, source);
ProtoReader.EndSubItem(token, source);}
continue;
case 5400:
if(value != null && !(value is global::NorteNor.LobbyPlayerUpdate))
{
global::NorteNor.LobbyPlayerUpdate newValue = new global::NorteNor.LobbyPlayerUpdate();ProtoReader.NoteObject(newValue, source);
value = (global::NorteNor.LobbyMessage)ProtoReader.Merge(source, value, newValue);
}
{global::NorteNor.LobbyPlayerUpdate field = (global::NorteNor.LobbyPlayerUpdate)value;
SubItemToken token = ProtoReader.StartSubItem(source);value = Read(field, source);
ProtoReader.EndSubItem(token, source);}
continue;
case 5500:
if(value != null && !(value is global::NorteNor.LobbyOpen))
{
global::NorteNor.LobbyOpen newValue = new global::NorteNor.LobbyOpen();ProtoReader.NoteObject(newValue, source);
value = (global::NorteNor.LobbyMessage)ProtoReader.Merge(source, value, newValue);
}
{global::NorteNor.LobbyOpen field = (global::NorteNor.LobbyOpen)value;
SubItemToken token = ProtoReader.StartSubItem(source);value = Read(field, source);
ProtoReader.EndSubItem(token, source);}
continue;
case 5600:
if(value != null && !(value is global::NorteNor.LobbyCharacterSelect))
{
global::NorteNor.LobbyCharacterSelect newValue = new global::NorteNor.LobbyCharacterSelect();ProtoReader.NoteObject(newValue, source);
value = (global::NorteNor.LobbyMessage)ProtoReader.Merge(source, value, newValue);
}
{global::NorteNor.LobbyCharacterSelect field = (global::NorteNor.LobbyCharacterSelect)value;
SubItemToken token = ProtoReader.StartSubItem(source);value = Read(field, source);
ProtoReader.EndSubItem(token, source);}
continue;
case 5700:
if(value != null && !(value is global::NorteNor.LobbyGameStarting))
{
global::NorteNor.LobbyGameStarting newValue = new global::NorteNor.LobbyGameStarting();ProtoReader.NoteObject(newValue, source);
value = (global::NorteNor.LobbyMessage)ProtoReader.Merge(source, value, newValue);
}
{global::NorteNor.LobbyGameStarting field = (global::NorteNor.LobbyGameStarting)value;
SubItemToken token = ProtoReader.StartSubItem(source);value = Read(field, source);
ProtoReader.EndSubItem(token, source);}
continue;
case 5800:
if(value != null && !(value is global::NorteNor.LobbyGameRunning))
{
global::NorteNor.LobbyGameRunning newValue = new global::NorteNor.LobbyGameRunning();ProtoReader.NoteObject(newValue, source);
value = (global::NorteNor.LobbyMessage)ProtoReader.Merge(source, value, newValue);
}
{global::NorteNor.LobbyGameRunning field = (global::NorteNor.LobbyGameRunning)value;
SubItemToken token = ProtoReader.StartSubItem(source);value = Read(field, source);
ProtoReader.EndSubItem(token, source);}
continue;
case 5900:
if(value != null && !(value is global::NorteNor.LobbyReadyCheck))
{
global::NorteNor.LobbyReadyCheck newValue = new global::NorteNor.LobbyReadyCheck();ProtoReader.NoteObject(newValue, source);
value = (global::NorteNor.LobbyMessage)ProtoReader.Merge(source, value, newValue);
}
{global::NorteNor.LobbyReadyCheck field = (global::NorteNor.LobbyReadyCheck)value;
SubItemToken token = ProtoReader.StartSubItem(source);value = Read(field, source);
ProtoReader.EndSubItem(token, source);}
continue;
case 6000:
if(value != null && !(value is global::NorteNor.LobbyGameDone))
{
global::NorteNor.LobbyGameDone newValue = new global::NorteNor.LobbyGameDone();ProtoReader.NoteObject(newValue, source);
value = (global::NorteNor.LobbyMessage)ProtoReader.Merge(source, value, newValue);
}
{global::NorteNor.LobbyGameDone field = (global::NorteNor.LobbyGameDone)value;
SubItemToken token = ProtoReader.StartSubItem(source);value = Read(field, source);
ProtoReader.EndSubItem(token, source);}
continue;
default:
// An unknown field that arrives before any subtype field also throws when value is null, instead
// of being skipped.
if(value == null) TypeModel.ThrowCannotCreateInstance(typeof(global::NorteNor.LobbyMessage));
source.SkipField();
break;
}
// Empty input with no instance passed in throws, because no concrete subtype was ever chosen.
if(value == null) TypeModel.ThrowCannotCreateInstance(typeof(global::NorteNor.LobbyMessage));
return value;
}
/// <summary>
/// Writes the two team scores as varints; a score of 0 is left out.
/// </summary>
private static void Write(global::NorteNor.LobbyGameDone value, ProtoWriter dest)
{
// Only the exact type is accepted; a subclass of LobbyGameDone throws rather than having its extra
// state dropped.
if(value.GetType() != typeof(global::NorteNor.LobbyGameDone)){TypeModel.ThrowUnexpectedSubtype(typeof(global::NorteNor.LobbyGameDone), value.GetType());}
int team0Score = value.Team0Score;
if(team0Score!=0) {ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
ProtoWriter.WriteInt32(team0Score, dest);}
int team1Score = value.Team1Score;
if(team1Score!=0) {ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
ProtoWriter.WriteInt32(team1Score, dest);}
}
/// <summary>
/// A missing score field leaves that score at the instance's current value, which is 0 for a newly
/// created object.
/// </summary>
private static global::NorteNor.LobbyGameDone Read(global::NorteNor.LobbyGameDone value, ProtoReader source)
{
while (source.ReadFieldHeader() > 0)
switch (source.FieldNumber)
{
case 1:
if(value == null)
{
value = new global::NorteNor.LobbyGameDone();ProtoReader.NoteObject(value, source);
}
{int field = source.ReadInt32();
value.Team0Score = field;}
continue;
case 2:
if(value == null)
{
value = new global::NorteNor.LobbyGameDone();ProtoReader.NoteObject(value, source);
}
{int field = source.ReadInt32();
value.Team1Score = field;}
continue;
default:
if(value == null)
{
value = new global::NorteNor.LobbyGameDone();ProtoReader.NoteObject(value, source);
}
source.SkipField();
break;
}
if(value == null)
{
value = new global::NorteNor.LobbyGameDone();ProtoReader.NoteObject(value, source);
}
return value;
}
/// <summary>
/// Writes Timer as field 1 and only when it is non-zero.
/// </summary>
private static void Write(global::NorteNor.LobbyCharacterSelect value, ProtoWriter dest)
{
if(value.GetType() != typeof(global::NorteNor.LobbyCharacterSelect)){TypeModel.ThrowUnexpectedSubtype(typeof(global::NorteNor.LobbyCharacterSelect), value.GetType());}
int timer = value.Timer;
if(timer!=0) {ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
ProtoWriter.WriteInt32(timer, dest);}
}
/// <summary>
/// Reads Timer from field 1 and skips everything else, creating the object on the first field it
/// sees.
/// </summary>
private static global::NorteNor.LobbyCharacterSelect Read(global::NorteNor.LobbyCharacterSelect value, ProtoReader source)
{
while (source.ReadFieldHeader() > 0)
switch (source.FieldNumber)
{
case 1:
if(value == null)
{
value = new global::NorteNor.LobbyCharacterSelect();ProtoReader.NoteObject(value, source);
}
{int field = source.ReadInt32();
value.Timer = field;}
continue;
default:
if(value == null)
{
value = new global::NorteNor.LobbyCharacterSelect();ProtoReader.NoteObject(value, source);
}
source.SkipField();
break;
}
if(value == null)
{
value = new global::NorteNor.LobbyCharacterSelect();ProtoReader.NoteObject(value, source);
}
return value;
}
/// <summary>
/// Writes Character (field 1) when non-zero and Locked (field 2) only when true, so an unlocked
/// pick with Character 0 produces an empty body.
/// </summary>
private static void Write(global::NorteNor.LobbyPickCharacter value, ProtoWriter dest)
{
if(value.GetType() != typeof(global::NorteNor.LobbyPickCharacter)){TypeModel.ThrowUnexpectedSubtype(typeof(global::NorteNor.LobbyPickCharacter), value.GetType());}
int character = value.Character;
if(character!=0) {ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
ProtoWriter.WriteInt32(character, dest);}
bool locked = value.Locked;
if(locked) {ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
ProtoWriter.WriteBoolean(locked, dest);}
}
/// <summary>
/// Reads Character and Locked. A field that is missing keeps its existing value instead of being
/// reset.
/// </summary>
private static global::NorteNor.LobbyPickCharacter Read(global::NorteNor.LobbyPickCharacter value, ProtoReader source)
{
while (source.ReadFieldHeader() > 0)
switch (source.FieldNumber)
{
case 1:
if(value == null)
{
value = new global::NorteNor.LobbyPickCharacter();ProtoReader.NoteObject(value, source);
}
{int field = source.ReadInt32();
value.Character = field;}
continue;
case 2:
if(value == null)
{
value = new global::NorteNor.LobbyPickCharacter();ProtoReader.NoteObject(value, source);
}
{bool field = source.ReadBoolean();
value.Locked = field;}
continue;
default:
if(value == null)
{
value = new global::NorteNor.LobbyPickCharacter();ProtoReader.NoteObject(value, source);
}
source.SkipField();
break;
}
if(value == null)
{
value = new global::NorteNor.LobbyPickCharacter();ProtoReader.NoteObject(value, source);
}
return value;
}
/// <summary>
/// Writes each non-null player as its own length-prefixed field 1 entry, followed by
/// LocalPlayerNumber and PlayersPerTeam when they are non-zero.
/// </summary>
private static void Write(global::NorteNor.LobbyPlayerUpdate value, ProtoWriter dest)
{
if(value.GetType() != typeof(global::NorteNor.LobbyPlayerUpdate)){TypeModel.ThrowUnexpectedSubtype(typeof(global::NorteNor.LobbyPlayerUpdate), value.GetType());}
{global::NorteNor.LobbyPlayer[] players = value.Players;global::NorteNor.LobbyPlayer item;
if(players != null)
{
// Null entries are skipped, so [p1, null, p2] writes two entries and reads back as an array of
// length 2, which shifts the index of p2.
for(int i=0;i<players.Length;i++)
{ item=players[i];if(item!=null)
{
ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
// Passing item to StartSubItem lets the writer check it for recursion, unlike the null passed for the
// lobby subtypes.
SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest);
ProtoWriter.EndSubItem(token, dest);
}}
}}
int localPlayerNumber = value.LocalPlayerNumber;
if(localPlayerNumber!=0) {ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
ProtoWriter.WriteInt32(localPlayerNumber, dest);}
int playersPerTeam = value.PlayersPerTeam;
if(playersPerTeam!=0) {ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
ProtoWriter.WriteInt32(playersPerTeam, dest);}
}
/// <summary>
/// Reads a LobbyPlayerUpdate. Player entries are appended to any existing Players array in the same
/// way as Members in MatchmakingGroupUpdate.
/// </summary>
private static global::NorteNor.LobbyPlayerUpdate Read(global::NorteNor.LobbyPlayerUpdate value, ProtoReader source)
{
while (source.ReadFieldHeader() > 0)
switch (source.FieldNumber)
{
case 1:
if(value == null)
{
value = new global::NorteNor.LobbyPlayerUpdate();ProtoReader.NoteObject(value, source);
}
{global::NorteNor.LobbyPlayer[] oldVal = value.Players;
List<global::NorteNor.LobbyPlayer> _tmpList_ = new List<global::NorteNor.LobbyPlayer>();int field = source.FieldNumber;
do { SubItemToken token = ProtoReader.StartSubItem(source);
// Each entry is read with a null target, so every element becomes a new LobbyPlayer object rather
// than reusing an existing array element.
global::NorteNor.LobbyPlayer item = Read((global::NorteNor.LobbyPlayer)null, source);
ProtoReader.EndSubItem(token, source);
_tmpList_.Add(item);
}
while (source.TryReadFieldHeader(field));int oldLen = oldVal==null ? 0 : oldVal.Length;
// The old players keep their positions and the new ones follow; for example, 2 existing and 3 read
// gives an array of 5.
global::NorteNor.LobbyPlayer[] arr = new global::NorteNor.LobbyPlayer[oldLen + _tmpList_.Count];
if(oldLen != 0) oldVal.CopyTo(arr, 0);
_tmpList_.CopyTo(arr, oldLen);
if(arr != null)
{
value.Players = arr;
}}
continue;
case 2:
if(value == null)
{
value = new global::NorteNor.LobbyPlayerUpdate();ProtoReader.NoteObject(value, source);
}
{int field = source.ReadInt32();
value.LocalPlayerNumber = field;}
continue;
case 3:
if(value == null)
{
value = new global::NorteNor.LobbyPlayerUpdate();ProtoReader.NoteObject(value, source);
}
{int field = source.ReadInt32();
value.PlayersPerTeam = field;}
continue;
default:
if(value == null)
{
value = new global::NorteNor.LobbyPlayerUpdate();ProtoReader.NoteObject(value, source);
}
source.SkipField();
break;
}
if(value == null)
{
value = new global::NorteNor.LobbyPlayerUpdate();ProtoReader.NoteObject(value, source);
}
return value;
}
/// <summary>
/// LobbyOpen has no fields of its own, so writing it only checks the exact type and leaves the
/// nested body empty.
/// </summary>
private static void Write(global::NorteNor.LobbyOpen value, ProtoWriter dest)
{
if(value.GetType() != typeof(global::NorteNor.LobbyOpen)){TypeModel.ThrowUnexpectedSubtype(typeof(global::NorteNor.LobbyOpen), value.GetType());}
}
/// <summary>
/// Every field is skipped, and the result is the given instance or a new one.
/// </summary>
private static global::NorteNor.LobbyOpen Read(global::NorteNor.LobbyOpen value, ProtoReader source)
{
while (source.ReadFieldHeader() > 0)
switch (source.FieldNumber)
{
default:
if(value == null)
{
value = new global::NorteNor.LobbyOpen();ProtoReader.NoteObject(value, source);
}
source.SkipField();
break;
}
if(value == null)
{
value = new global::NorteNor.LobbyOpen();ProtoReader.NoteObject(value, source);
}
return value;
}
/// <summary>
/// Writes Username and Message as strings and Rank as a varint; absent values are omitted.
/// </summary>
private static void Write(global::NorteNor.LobbyChatMessage value, ProtoWriter dest)
{
if(value.GetType() != typeof(global::NorteNor.LobbyChatMessage)){TypeModel.ThrowUnexpectedSubtype(typeof(global::NorteNor.LobbyChatMessage), value.GetType());}
string username = value.Username;
// Only null is left out. An empty string is still written as a zero-length field 1, so it reads
// back as empty, not null.
if(username != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
ProtoWriter.WriteString(username, dest); }
string message = value.Message;
if(message != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
ProtoWriter.WriteString(message, dest); }
int rank = value.Rank;
// Rank 0 is omitted. A negative rank is written with WriteInt32 as a ten-byte varint, following
// protobuf's int32 encoding.
if(rank!=0) {ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
ProtoWriter.WriteInt32(rank, dest);}
}
}
