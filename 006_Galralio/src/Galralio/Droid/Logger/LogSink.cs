/*
 * Serilog sink that renders each event with the supplied formatter and writes it to Android
 * logcat. It uses the event's Tag property as the logcat tag and maps Serilog levels onto logcat
 * priorities.
 */
using Android.Util;
using System;
using System.IO;
using System.Linq;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting;

namespace Galralio.Droid.Logger;

public class LogSink : ILogEventSink
{
    private readonly ITextFormatter textFormatter;

    public LogSink(ITextFormatter textFormatter)
    {
        if (textFormatter == null)
        {
            throw new ArgumentNullException("textFormatter");
        }

        this.textFormatter = textFormatter;
    }

    public void Emit(LogEvent logEvent)
    {
        if (logEvent == null)
        {
            throw new ArgumentNullException("logEvent");
        }

        var stringWriter = new StringWriter();
        textFormatter.Format(logEvent, stringWriter);
        // When Tag is absent, FirstOrDefault returns a default pair whose Value is null, so
        // maybeTag ends up null. The "l" format writes a string value without quotes.
        var maybeTag =
            logEvent.Properties.FirstOrDefault(x => x.Key == "Tag")
                .Value
                ?.ToString("l", null);
        var tag = !string.IsNullOrWhiteSpace(maybeTag)
            ? maybeTag
            : $"Common Info:";
        // Fatal is not listed, so it falls through to Assert.
        var priority = logEvent.Level switch
        {
            LogEventLevel.Debug => LogPriority.Debug,
            LogEventLevel.Error => LogPriority.Error,
            LogEventLevel.Verbose => LogPriority.Verbose,
            LogEventLevel.Information => LogPriority.Info,
            LogEventLevel.Warning => LogPriority.Warn,
            _ => LogPriority.Assert
        };

        Android.Util.Log.WriteLine(priority, tag, stringWriter.ToString());
    }
}
