// Stands in for UnityEngine.Mathf: the float helpers the game calls.
namespace UnityEngine
{
    public static class Mathf
    {
        public static float Clamp01(float value)
        {
            return value < 0f ? 0f : (value > 1f ? 1f : value);
        }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp01(t);
        }

        /// <summary>
        /// t wrapped into 0 up to length: Repeat(22, 20) is 2.
        /// </summary>
        public static float Repeat(float t, float length)
        {
            return t - (float)System.Math.Floor(t / length) * length;
        }

        public static int FloorToInt(float f)
        {
            return (int)System.Math.Floor(f);
        }

        public static float Abs(float f)
        {
            return System.Math.Abs(f);
        }
    }
}
