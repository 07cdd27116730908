namespace tkd
{
    /// <summary>
    /// Rotation matrix in fixed point. Points are taken as (x, y, 0).
    /// </summary>
    public struct Matrix3x3
    {
        public RealNumber m00, m01, m02;
        public RealNumber m10, m11, m12;
        public RealNumber m20, m21, m22;

        /// <summary>
        /// Rotation about z by an angle in degrees (1000 = one degree).
        /// </summary>
        public static Matrix3x3 RotateZ(RealNumber angle)
        {
            var sin = Sin(angle.fixedPoint);
            var cos = Sin(angle.fixedPoint + 90 * RealNumber.ONE);
            return new Matrix3x3 { m00 = cos, m01 = -sin, m10 = sin, m11 = cos, m22 = RealNumber.ONE };
        }

        /// <summary>
        /// Rotation about y given by its cosine and sine; a cosine of -1 mirrors x.
        /// </summary>
        public static Matrix3x3 RotateY(RealNumber cos, RealNumber sin)
        {
            return new Matrix3x3 { m00 = cos, m02 = sin, m11 = RealNumber.ONE, m20 = -sin, m22 = cos };
        }

        public Real2 TransformPoint(Real2 p)
        {
            return new Real2(m00 * p.x + m01 * p.y, m10 * p.x + m11 * p.y);
        }

        /// <summary>
        /// Integer sine of an angle in thousandths of a degree (Bhaskara's approximation, within
        /// 0.002), exact at multiples of 90 degrees.
        /// </summary>
        private static RealNumber Sin(int milliDegrees)
        {
            const long HALF_TURN = 180L * RealNumber.ONE;
            long d = ((milliDegrees % (2 * HALF_TURN)) + 2 * HALF_TURN) % (2 * HALF_TURN);
            int sign = d < HALF_TURN ? 1 : -1;
            d %= HALF_TURN;
            long p = d * (HALF_TURN - d);
            return new RealNumber(sign * (int)(4 * RealNumber.ONE * p / (5 * HALF_TURN * HALF_TURN / 4 - p)));
        }
    }
}
