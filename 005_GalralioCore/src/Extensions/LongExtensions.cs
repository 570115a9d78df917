/*
 * Formats a nullable long as a grouped price with ruble sign; null stays null.
 */
namespace Galralio.Core.Extensions
{
    public static class LongExtensions
    {
        public static string ToPrice(this long? value)
        {
            return value == null ? null : $"{value:N0} ₽";
        }
    }
}
