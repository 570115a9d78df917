// Stand-in for Serilog.Enrichers.Memory: Enrich.WithMemoryUsage() adds the managed memory in use
// (GC.GetTotalMemory) to every log event as the MemoryUsage property.
using System;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;

namespace Serilog
{
    public static class MemoryUsageLoggerConfigurationExtensions
    {
        public static LoggerConfiguration WithMemoryUsage(this LoggerEnrichmentConfiguration enrichmentConfiguration)
        {
            if (enrichmentConfiguration == null)
                throw new ArgumentNullException(nameof(enrichmentConfiguration));

            return enrichmentConfiguration.With<MemoryUsageEnricher>();
        }
    }

    public class MemoryUsageEnricher : ILogEventEnricher
    {
        public const string MemoryUsagePropertyName = "MemoryUsage";

        public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
        {
            logEvent.AddOrUpdateProperty(propertyFactory.CreateProperty(MemoryUsagePropertyName, GC.GetTotalMemory(false)));
        }
    }
}
