using ProtoBuf;

namespace fenvibex.service
{
    // Define play related messages.
    // ---------------------------------------------------------------
    [ProtoContract]
    [ProtoInclude(10100, typeof(MessagePlayBegin))]
    [ProtoInclude(10200, typeof(MessagePlayCancel))]
    [ProtoInclude(10300, typeof(MessagePlayReadyCheck))]
    [ProtoInclude(10400, typeof(MessagePlayLobby))]
    public abstract class MessagePlay : Message
    {
    }
}
