/*
 * Null guard that works on any value or reference.
 */
using System;
using System.Runtime.CompilerServices;

namespace Galralio.Core.Extensions
{
    public static class ObjectExtension
    {
        public static void ThrowIfNull<T>(this T obj, string message = null, [CallerMemberName] string name = null)
        {
            if (obj is null)
            {
                // Throws a plain Exception, and the caller's member name fills the default
                // message.
                throw new Exception(message ?? $"Requires not null for {name}");
            }
        }
    }
}
