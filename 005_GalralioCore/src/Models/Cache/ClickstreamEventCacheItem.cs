/*
 * A cached event record. Each new instance gets a fresh Guid and its own UTC creation time.
 */
using System;
using System.Collections.Generic;

namespace Galralio.Core.Models.Cache;

public class ClickstreamEventCacheItem
{
    public Guid Id { get; set; } = Guid.NewGuid();
    public DateTime Timestamp { get; set; } = DateTime.UtcNow;
    public Dictionary<string, object?> Data { get; set; } = new();
}
