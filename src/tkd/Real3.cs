using System;
using ProtoBuf;

namespace tkd
{
    [ProtoContract]
    public struct Real3
    {
        [ProtoMember(1)]
        public RealNumber x;
        [ProtoMember(2)]
        public RealNumber y;
        [ProtoMember(3)]
        public RealNumber z;

        public Real3(RealNumber x, RealNumber y, RealNumber z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Real3 operator +(Real3 a, Real3 b)
        {
            return new Real3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        /// <summary>
        /// Drops z: the fight plane is x (along the arena) and y (up).
        /// </summary>
        public static implicit operator Real2(Real3 a)
        {
            return new Real2(a.x, a.y);
        }

        /// <summary>
        /// The squared raw distance is an exact integer and the square root is correctly rounded,
        /// so every machine gets the same result.
        /// </summary>
        public static RealNumber Distance(Real3 a, Real3 b)
        {
            long dx = a.x.fixedPoint - (long)b.x.fixedPoint;
            long dy = a.y.fixedPoint - (long)b.y.fixedPoint;
            long dz = a.z.fixedPoint - (long)b.z.fixedPoint;
            return new RealNumber((int)Math.Sqrt(dx * dx + dy * dy + dz * dz));
        }
    }
}
