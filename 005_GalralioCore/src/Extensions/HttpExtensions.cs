/*
 * Checks the Content-Type of an HTTP header collection by joining all its values into one
 * lowercase string and testing for substrings. A missing header gives false.
 */
using System.Linq;
using System.Net.Http.Headers;

namespace Galralio.Core.Extensions
{
    public static class HttpExtensions
    {
        public static bool IsTextBasedContentType(this HttpHeaders headers)
        {
            if (!headers.TryGetValues("Content-Type", out var values))
            {
                return false;
            }

            var header = string.Join(" ", values).ToLowerInvariant();

            // The match is by substring, so "text/html; charset=utf-8" matches both "html" and
            // "text".
            return TextBasedContentTypes.Any(t => header.Contains(t));
        }

        public static bool IsApplicationJsonContentType(this HttpHeaders headers)
        {
            if (!headers.TryGetValues("Content-Type", out var values))
            {
                return false;
            }

            var header = string.Join(" ", values).ToLowerInvariant();

            return header.Contains("application/json");
        }
        
        private static readonly string[] TextBasedContentTypes = {
            "html", "text", "xml", "json", "txt", "x-www-form-urlencoded"
        };
    }
}
