// Stands in for UnityEngine.AnimationCurve: a curve through keys; here a straight line between two.
using System;

namespace UnityEngine
{
    [Serializable]
    public class AnimationCurve
    {
        private float timeStart, valueStart, timeEnd, valueEnd;

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve { timeStart = timeStart, valueStart = valueStart, timeEnd = timeEnd, valueEnd = valueEnd };
        }

        /// <summary>
        /// The value at time, held at the end values outside the curve's time.
        /// </summary>
        public float Evaluate(float time)
        {
            return Mathf.Lerp(valueStart, valueEnd, (time - timeStart) / (timeEnd - timeStart));
        }
    }
}
