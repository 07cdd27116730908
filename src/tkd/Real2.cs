/*
 * A serializable fixed-point vector in the fight plane, whose addition and dot product reuse
 * RealNumber's operators.
 */
using ProtoBuf;

namespace tkd
{
    [ProtoContract]
    public struct Real2
    {
        [ProtoMember(1)]
        public RealNumber x;
        [ProtoMember(2)]
        public RealNumber y;

        public Real2(RealNumber x, RealNumber y)
        {
            this.x = x;
            this.y = y;
        }

        public static Real2 operator +(Real2 a, Real2 b)
        {
            return new Real2(a.x + b.x, a.y + b.y);
        }

        /// <summary>
        /// Each product is rescaled before the sum, so (0.5, 0)·(0.5, 0) gives raw 250.
        /// </summary>
        public static RealNumber Dot(Real2 a, Real2 b)
        {
            return a.x * b.x + a.y * b.y;
        }
    }
}
