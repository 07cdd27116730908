/*
 * Every value is kept as raw thousandths. Sums and differences add the ints directly, while
 * products and quotients widen to long, rescale by ONE and truncate toward zero. Comparisons look
 * only at the raw value, and serialization writes just that one field.
 */
using ProtoBuf;

namespace tkd
{
    /// <summary>
    /// Fixed-point number: the raw value 1000 is 1.0 (a position of 1000 is one metre). Integer
    /// casts are raw; float casts scale by 1000.
    /// </summary>
    [ProtoContract]
    public struct RealNumber
    {
        public const int ONE = 1000;

        [ProtoMember(1)]
        public int fixedPoint;

        public static RealNumber Zero => new RealNumber(0);
        public static RealNumber Half => new RealNumber(ONE / 2);
        public static RealNumber Max => new RealNumber(int.MaxValue);
        public static RealNumber Min => new RealNumber(int.MinValue);

        public RealNumber(int raw)
        {
            fixedPoint = raw;
        }

        public float ToFloat()
        {
            return fixedPoint / (float)ONE;
        }

        /// <summary>
        /// Writing 1 where a RealNumber is expected gives 0.001, because one unit is ONE.
        /// </summary>
        public static implicit operator RealNumber(int raw)
        {
            return new RealNumber(raw);
        }

        public static explicit operator int(RealNumber a)
        {
            return a.fixedPoint;
        }

        public static explicit operator float(RealNumber a)
        {
            return a.ToFloat();
        }

        /// <summary>
        /// Truncates toward zero after scaling, so 1.2345f becomes raw 1234.
        /// </summary>
        public static explicit operator RealNumber(float f)
        {
            return new RealNumber((int)(f * ONE));
        }

        public static RealNumber operator +(RealNumber a, RealNumber b)
        {
            return new RealNumber(a.fixedPoint + b.fixedPoint);
        }

        public static RealNumber operator -(RealNumber a, RealNumber b)
        {
            return new RealNumber(a.fixedPoint - b.fixedPoint);
        }

        public static RealNumber operator -(RealNumber a)
        {
            return new RealNumber(-a.fixedPoint);
        }

        /// <summary>
        /// Widens to long so the product doesn't overflow before rescaling: 1.5 × 2.0 is 1500 ×
        /// 2000 / 1000 = raw 3000, and raw 1 × raw 1 truncates to 0.
        /// </summary>
        public static RealNumber operator *(RealNumber a, RealNumber b)
        {
            return new RealNumber((int)((long)a.fixedPoint * b.fixedPoint / ONE));
        }

        /// <summary>
        /// The float is a plain scalar, so there is no rescale: 0.5f × raw 3000 gives raw 1500.
        /// </summary>
        public static RealNumber operator *(float a, RealNumber b)
        {
            return new RealNumber((int)(a * b.fixedPoint));
        }

        public static RealNumber operator /(RealNumber a, RealNumber b)
        {
            // Scales the dividend up first, so 1.0 / 3.0 is 1000 × 1000 / 3000 = raw 333. A raw
            // zero divisor throws DivideByZeroException.
            return new RealNumber((int)((long)a.fixedPoint * ONE / b.fixedPoint));
        }

        public static bool operator <(RealNumber a, RealNumber b)
        {
            return a.fixedPoint < b.fixedPoint;
        }

        public static bool operator >(RealNumber a, RealNumber b)
        {
            return a.fixedPoint > b.fixedPoint;
        }
    }
}
