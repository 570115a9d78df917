using System;
using System.Text.Json.Serialization;

namespace Dorvira.Clickstream.Client
{
    /// <summary>
    /// Body of one clickstream request: a batch of events.
    /// </summary>
    public class ClickstreamEventDto
    {
        public ClickstreamEventDto(IClickstreamDictionary[] events)
        {
            Events = events ?? Array.Empty<IClickstreamDictionary>();
        }

        [JsonPropertyName("events")]
        public IClickstreamDictionary[] Events { get; }
    }
}
