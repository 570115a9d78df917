// Stand-in for Splat.Serilog: a Splat logger that writes through a Serilog logger, and the
// UseSerilogFullLogger registration that routes every Splat/ReactiveUI log call to it.
using System;
using System.ComponentModel;
using Serilog.Events;

namespace Splat.Serilog
{
    public sealed class SerilogLogger : ILogger
    {
        readonly global::Serilog.ILogger logger;

        public SerilogLogger(global::Serilog.ILogger logger)
        {
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public LogLevel Level
        {
            get
            {
                foreach (LogEventLevel level in new[] { LogEventLevel.Verbose, LogEventLevel.Debug, LogEventLevel.Information, LogEventLevel.Warning, LogEventLevel.Error })
                {
                    if (logger.IsEnabled(level))
                    {
                        return ToSplat(level);
                    }
                }

                return LogLevel.Fatal;
            }
        }

        public bool IsEnabled(LogLevel logLevel) => logger.IsEnabled(ToSerilog(logLevel));

        public void Write([Localizable(false)] string message, LogLevel logLevel) =>
            logger.Write(ToSerilog(logLevel), message);

        public void Write(Exception exception, [Localizable(false)] string message, LogLevel logLevel) =>
            logger.Write(ToSerilog(logLevel), exception, message);

        public void Write([Localizable(false)] string message, [Localizable(false)] Type type, LogLevel logLevel) =>
            logger.ForContext(type).Write(ToSerilog(logLevel), message);

        public void Write(Exception exception, [Localizable(false)] string message, [Localizable(false)] Type type, LogLevel logLevel) =>
            logger.ForContext(type).Write(ToSerilog(logLevel), exception, message);

        static LogEventLevel ToSerilog(LogLevel level) => level switch
        {
            LogLevel.Debug => LogEventLevel.Debug,
            LogLevel.Info => LogEventLevel.Information,
            LogLevel.Warn => LogEventLevel.Warning,
            LogLevel.Error => LogEventLevel.Error,
            LogLevel.Fatal => LogEventLevel.Fatal,
            _ => LogEventLevel.Verbose
        };

        static LogLevel ToSplat(LogEventLevel level) => level switch
        {
            LogEventLevel.Verbose => LogLevel.Debug,
            LogEventLevel.Debug => LogLevel.Debug,
            LogEventLevel.Information => LogLevel.Info,
            LogEventLevel.Warning => LogLevel.Warn,
            LogEventLevel.Error => LogLevel.Error,
            _ => LogLevel.Fatal
        };
    }

    public static class MutableDependencyResolverExtensions
    {
        public static void UseSerilogFullLogger(this IMutableDependencyResolver instance, global::Serilog.ILogger actualLogger)
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));
            if (actualLogger == null)
                throw new ArgumentNullException(nameof(actualLogger));

            var logManager = new FuncLogManager(type => new WrappingFullLogger(new SerilogLogger(actualLogger.ForContext(type))));
            instance.RegisterConstant(logManager, typeof(ILogManager));
        }
    }
}
