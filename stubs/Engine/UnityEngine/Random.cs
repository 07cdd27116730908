// Stands in for UnityEngine.Random: the engine's shared random numbers.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// From min up to but not including max; min when max is not above it.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }

        /// <summary>
        /// From min up to max.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }
}
