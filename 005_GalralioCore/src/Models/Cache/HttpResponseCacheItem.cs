/*
 * Holds a stored HTTP response: its URL, status code, headers and content headers (each with
 * several values per name), body text, and cache time as a long.
 */
using System;
using System.Collections.Generic;

namespace Galralio.Core.Models.Cache;

public class HttpResponseCacheItem
{
    public Guid Id { get; set; } = Guid.NewGuid();
    public string Url { get; set; } = string.Empty;
    public int StatusCode { get; set; }
    public long CachedAtUtcFileTime { get; set; }
    public Dictionary<string, string[]> Headers { get; set; } = new();
    public Dictionary<string, string[]> ContentHeaders { get; set; } = new();
    public string MessageBody { get; set; } = string.Empty;
}
