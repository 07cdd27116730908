/*
 * Protobuf contract for one news item listed in MessageNewsListing, with body, title, image link
 * and timestamp.
 */
using System;
using ProtoBuf;

namespace fenvibex.service
{
    [ProtoContract]
    public class News
    {
        [ProtoMember(1)]
        public string Body;
        [ProtoMember(2)]
        public string Title;
        [ProtoMember(3)]
        public string ImageUrl;
        [ProtoMember(4)]
        public DateTime Timestamp;
    }
}
