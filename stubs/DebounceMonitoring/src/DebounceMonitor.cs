// Stand-in for the DebounceMonitoring package: DebounceHere tells whether the same place (caller
// object, member and line) was reached again within the interval, so the caller can skip it.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace DebounceMonitoring
{
    public static class DebounceMonitor
    {
        private const int DefaultIntervalMs = 1000;

        private static readonly ConditionalWeakTable<object, Dictionary<string, DateTime>> LastCalls = new();

        /// <summary>
        /// Returns true when this place was reached less than <paramref name="intervalMs"/> ago
        /// (the call should be skipped); otherwise records the time and returns false.
        /// </summary>
        public static bool DebounceHere(
            this object caller,
            int intervalMs = DefaultIntervalMs,
            [CallerMemberName] string memberName = "",
            [CallerLineNumber] int lineNumber = 0)
        {
            if (caller == null)
                throw new ArgumentNullException(nameof(caller));

            var key = memberName + ":" + lineNumber;
            var now = DateTime.UtcNow;
            var calls = LastCalls.GetOrCreateValue(caller);

            lock (calls)
            {
                if (calls.TryGetValue(key, out var last) && (now - last).TotalMilliseconds < intervalMs)
                    return true;

                calls[key] = now;
                return false;
            }
        }
    }
}
