/*
 * One notice in MessageNoticeListing, with a body, a timestamp and a Hidden flag that defaults to
 * false.
 */
using System;
using ProtoBuf;

namespace fenvibex.service
{
    [ProtoContract]
    public class Notice
    {
        [ProtoMember(1)]
        public string Body;
        [ProtoMember(2)]
        public DateTime Timestamp;
        [ProtoMember(3)]
        public bool Hidden;
    }
}
