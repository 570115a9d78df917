/*
 * Helpers that turn URIs into routing data for the app. GetPaths reduces a web or deep-link Uri to
 * a lowercase route path plus an optional numeric id. ParseQuery returns the query as a
 * case-insensitive multi-value map. GetHost extracts a host from a string.
 */
using System.Web;
using Galralio.Core.Common;

namespace Galralio.Core.Extensions;

public static class UriExtensions
{
    public static (string? Path, long? LastSegment) GetPaths(this Uri uri)
    {
        var isDeepLink = uri.Scheme.ToLowerInvariant() == Constants.GalralioDataScheme;
        var segments = uri.GetComponents(UriComponents.Path, UriFormat.UriEscaped)
            .Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

        if (!segments.Any() && !isDeepLink)
        {
            return (null, null);
        }

        long? lastSegment = default;
        var segmentList = new List<string>();
        var defaultPrefixWithoutSlash = Constants.DeepLinks.DefaultPrefix.Replace(Constants.DeepLinks.Delimiter, string.Empty);
        var mayBeConcretePage = uri.Host;

        if (isDeepLink && mayBeConcretePage != defaultPrefixWithoutSlash)
        {
            segmentList.Add(uri.Host);
        }

        foreach (var segment in segments)
        {
            if (segment.ToLowerInvariant() == defaultPrefixWithoutSlash)
            {
                continue;
            }

            // Only the first numeric segment is kept, and any segments after it are dropped. A
            // digits-only segment that overflows long fails TryParse and stays in the path as
            // text.
            if (segment.IsDigitsOnly() && long.TryParse(segment, out var segmentValue))
            {
                lastSegment = segmentValue;
                break;
            }

            segmentList.Add(segment);
        }

        var path = string.Join(Constants.DeepLinks.Delimiter[0], segmentList).ToLowerInvariant();
        return (path, lastSegment);
    }

    /// <summary>
    /// The second item is the raw escaped query without '?', not lowercased.
    /// </summary>
    public static (IDictionary<string, string[]> ParsedQuery, string LowerSource) ParseQuery(this Uri uri)
    {
        var comparer = StringComparer.OrdinalIgnoreCase;
        var raw = uri.GetComponents(UriComponents.Query, UriFormat.UriEscaped);
        var parsed = HttpUtility.ParseQueryString(raw);
        var ordinalDictionary = new Dictionary<string, string[]>(comparer);

        foreach (var key in parsed.AllKeys)
        {
            // A query part with no '=' comes back with a null key and is skipped.
            if (key == null)
            {
                continue;
            }

            // Keys are lowercased and the comparer ignores case, so keys that differ only by case
            // end up in one entry, with the last one written winning.
            ordinalDictionary[key.ToLowerInvariant()] = parsed.GetValues(key);
        }

        return (ordinalDictionary, raw);
    }

    public static string GetHost(this string uriString)
    {
        var host = string.Empty;
        if (!string.IsNullOrEmpty(uriString))
        {
            // A null or empty string yields string.Empty. Relative or malformed strings make the
            // Uri constructor throw UriFormatException.
            var baseUri = new Uri(uriString);
            host = baseUri.Host;
        }

        return host;
    }
}
