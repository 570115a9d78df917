using System.Collections.Generic;

namespace Galralio.Core.Common.Utils
{
    public static class RangeUtils
    {
        /// <summary>
        /// Values are rounded to two decimals on output, and the loop test uses the same rounded
        /// running sum.
        /// </summary>
        public static IEnumerable<double> Double(double fromValue, double toValue, double step = 0.1)
        {
            double value = fromValue;
            while (System.Math.Round(value, 2) <= toValue)
            {
                yield return System.Math.Round(value, 2);
                value += step;
            }
        }
        
        /// <summary>
        /// step must be positive, otherwise the sequence never ends. fromValue above toValue yields
        /// nothing.
        /// </summary>
        public static IEnumerable<int> Int(int fromValue, int toValue, int step = 1)
        {
            int value = fromValue;
            while (value <= toValue)
            {
                yield return value;
                value += step;
            }
        }
    }
}
