/*
 * Minimum and maximum of two fixed-point numbers, compared by raw value alone.
 */
namespace tkd
{
    public static class Real
    {
        public static RealNumber Min(RealNumber a, RealNumber b)
        {
            return a < b ? a : b;
        }

        public static RealNumber Max(RealNumber a, RealNumber b)
        {
            return a > b ? a : b;
        }
    }
}
