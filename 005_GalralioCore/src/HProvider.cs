/*
 * Holds one app-wide IHProvider instance, assigned and read through Shared.
 */
namespace Galralio.Core
{
    public static class HProvider
    {
        public static IHProvider Shared { get; set; }
    }
}
