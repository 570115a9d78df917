// Stand-in for Microsoft.AppCenter.Analytics: custom events, kept only while Analytics is started.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            if (!AppCenter.IsStarted(typeof(Analytics)))
                return;

            var props = properties == null ? string.Empty : " " + string.Join(", ", properties.Select(p => $"{p.Key}={p.Value}"));
            // Writes the event only to the App Center log, unlike App Center Analytics, which
            // sends it to the App Center service.
            AppCenter.Log(LogLevel.Info, $"Event {name}{props}");
        }
    }
}
