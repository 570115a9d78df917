// Stand-in for Microsoft.AppCenter: start-up of the App Center SDK. No App Center service is
// reachable here, so the started services keep what they are given in the process and write it
// to the trace output.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter
{
    public enum LogLevel
    {
        Verbose = 2,
        Debug = 3,
        Info = 4,
        Warn = 5,
        Error = 6,
        Assert = 7,
        None = 99
    }

    public static class AppCenter
    {
        private static readonly HashSet<Type> StartedServices = new();

        public static LogLevel LogLevel { get; set; } = LogLevel.Assert;

        public static bool Configured { get; private set; }

        public static void Start(string appSecret, params Type[] services)
        {
            if (string.IsNullOrWhiteSpace(appSecret))
                throw new ArgumentException("App secret is required.", nameof(appSecret));

            lock (StartedServices)
            {
                Configured = true;
                foreach (var service in services ?? Array.Empty<Type>())
                    StartedServices.Add(service);
            }

            Log(LogLevel.Info, $"Started {string.Join(", ", services?.Select(s => s.Name) ?? Array.Empty<string>())}");
        }

        internal static bool IsStarted(Type service)
        {
            lock (StartedServices)
                return StartedServices.Contains(service);
        }

        internal static void Log(LogLevel level, string message)
        {
            if (level >= LogLevel)
                System.Diagnostics.Trace.WriteLine($"AppCenter [{level}] {message}");
        }
    }
}
