/*
 * Account and token pair held in each Message's Session field.
 */
using ProtoBuf;
using System;

namespace fenvibex.service
{
    [ProtoContract]
    public class Session
    {
        [ProtoMember(1)]
        public Guid AccountId;
        [ProtoMember(2)]
        public Guid SessionToken;

        /// <summary>
        /// Returns false when either side is null, even when both are; otherwise both Guids must
        /// match.
        /// </summary>
        public static bool Verify(Session a, Session b)
        {
            return a != null && b != null && a.AccountId == b.AccountId && a.SessionToken == b.SessionToken;
        }
    }
}
