/*
 * Converts a boxed value of any built-in numeric type to double and reports whether the value was
 * numeric.
 */
namespace Galralio.Core.Extensions
{
    public static class NumericExtensions
    {
        // ref - https://stackoverflow.com/a/1749616
        public static bool TryParseNumeric(this object obj, out double value)
        {
            // The first switch widens each matched numeric type to double, and decimal needs an
            // explicit cast. Anything else, including null, yields 0. Large long or ulong values
            // may lose precision in the conversion.
            value = obj switch
            {
                sbyte value1 => value1,
                byte value1 => value1,
                short value1 => value1,
                ushort value1 => value1,
                int value1 => value1,
                uint value1 => value1,
                long value1 => value1,
                ulong value1 => value1,
                float value1 => value1,
                double value1 => value1,
                decimal value1 => (double)value1,
                _ => default
            };
            // This switch repeats the same type list as the one above, so the two lists must be
            // kept in step.
            return obj switch
            {
                sbyte _ => true,
                byte _ => true,
                short _ => true,
                ushort _ => true,
                int _ => true,
                uint _ => true,
                long _ => true,
                ulong _ => true,
                float _ => true,
                double _ => true,
                decimal _ => true,
                _ => false,
            };
        }
    }
}
