using System.Collections.Generic;

namespace TORVATRA.Unity.Utils
{
    public static class ListAverageExtensions
    {
        /// <summary>
        /// The mean of the values; 0 for an empty list.
        /// </summary>
        public static float FloatAverage(this IList<float> values)
        {
            if (values.Count == 0) return 0f;
            var sum = 0f;
            for (var i = 0; i < values.Count; i++)
            {
                sum += values[i];
            }
            return sum / values.Count;
        }
    }
}
