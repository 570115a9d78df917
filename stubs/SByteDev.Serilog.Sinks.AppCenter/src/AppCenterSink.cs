// Stand-in for SByteDev.Serilog.Sinks.AppCenter: a Serilog sink that hands log events with an
// exception to App Center Crashes.TrackError and the others to Analytics.TrackEvent.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Serilog;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;

namespace SByteDev.Serilog.Sinks.AppCenter
{
    public class AppCenterSink : ILogEventSink
    {
        private readonly IFormatProvider _formatProvider;

        public AppCenterSink(IFormatProvider formatProvider = null)
        {
            _formatProvider = formatProvider;
        }

        public void Emit(LogEvent logEvent)
        {
            if (logEvent == null)
                return;

            var properties = logEvent.Properties.ToDictionary(p => p.Key, p => p.Value.ToString());
            properties["Level"] = logEvent.Level.ToString();

            if (logEvent.Exception != null)
            {
                properties["Message"] = logEvent.RenderMessage(_formatProvider);
                Crashes.TrackError(logEvent.Exception, properties);
            }
            else
            {
                Analytics.TrackEvent(logEvent.RenderMessage(_formatProvider), properties);
            }
        }
    }

    public static class LoggerConfigurationAppCenterExtensions
    {
        public static LoggerConfiguration AppCenter(
            this LoggerSinkConfiguration sinkConfiguration,
            LogEventLevel restrictedToMinimumLevel = LevelAlias.Minimum,
            IFormatProvider formatProvider = null)
        {
            if (sinkConfiguration == null)
                throw new ArgumentNullException(nameof(sinkConfiguration));

            return sinkConfiguration.Sink(new AppCenterSink(formatProvider), restrictedToMinimumLevel);
        }
    }
}
