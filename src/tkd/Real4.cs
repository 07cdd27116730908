/*
 * A plain serializable holder of four fixed-point components with no arithmetic of its own.
 */
using ProtoBuf;

namespace tkd
{
    [ProtoContract]
    public struct Real4
    {
        [ProtoMember(1)]
        public RealNumber x;
        [ProtoMember(2)]
        public RealNumber y;
        [ProtoMember(3)]
        public RealNumber z;
        [ProtoMember(4)]
        public RealNumber w;
    }
}
