// Stands in for UnityEngine.Time: game time, advanced by EngineLoop.Step; real time from a clock.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        private static readonly Stopwatch clock = Stopwatch.StartNew();

        /// <summary>
        /// Seconds of game time since the start (or EngineLoop.Reset); WaitForSeconds counts it.
        /// </summary>
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }

        public static int frameCount { get; internal set; }

        public static float realtimeSinceStartup
        {
            get { return (float)clock.Elapsed.TotalSeconds; }
        }
    }
}
