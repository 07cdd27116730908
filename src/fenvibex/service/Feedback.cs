/*
 * Protobuf contract for one user feedback record, carried inside MessageSubmitFeedback. Tags 1 to
 * 5 fix its layout on the wire.
 */
using ProtoBuf;
using System;

namespace fenvibex.service
{
    [ProtoContract]
    public class Feedback
    {
        [ProtoMember(1)]
        public String Username;
        [ProtoMember(2)]
        public String Category;
        [ProtoMember(3)]
        public String Header;
        [ProtoMember(4)]
        public String Message;
        [ProtoMember(5)]
        public DateTime Timestamp;
    }
}
