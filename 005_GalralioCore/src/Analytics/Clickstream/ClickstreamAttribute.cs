using System;

namespace Dorvira.Clickstream
{
    /// <summary>
    /// Where the calls of a request function are logged.
    /// </summary>
    public enum LogTarget
    {
        P,
        Mc,
        Cm
    }

    /// <summary>
    /// Marks a request function with the log targets its calls go to (read by reflection).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class ClickstreamAttribute : Attribute
    {
        public ClickstreamAttribute(params LogTarget[] targets)
        {
            Targets = targets ?? Array.Empty<LogTarget>();
        }

        public LogTarget[] Targets { get; }
    }
}
