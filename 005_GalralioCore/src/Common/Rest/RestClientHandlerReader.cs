/*
 * Formats HTTP requests and responses as multi-line log text. Every line is prefixed with the path
 * and query plus a Request or Response tag. After the tag come the start line, message headers,
 * content headers and, for StringContent or text-based content types, the body. Authorization
 * values are masked as "***", and body read failures are written as their message rather than
 * thrown.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Galralio.Core.Extensions;

namespace Galralio.Core.Common.Rest
{
    public class RestClientHandlerReader
    {
        public async Task<string> ConvertToString(HttpRequestMessage req)
        {
            var strBuilder = new StringBuilder();
            var msg = $"[{req.RequestUri.PathAndQuery}-Request]";
            // Start line such as "GET /cars?x=1 https/1.1", using the lowercase scheme in the
            // protocol slot.
            strBuilder.AppendLine($"{msg} {req.Method} {req.RequestUri.PathAndQuery} {req.RequestUri.Scheme}/{req.Version}");
            strBuilder.AppendLine($"{msg} Host: {req.RequestUri.Scheme}://{req.RequestUri.Host}");

            foreach (var header in req.Headers)
            {
                // The header name comparison ignores case, so any casing of Authorization is
                // masked.
                var val = string.Equals(header.Key, "Authorization", StringComparison.OrdinalIgnoreCase)
                    ? "***"
                    : string.Join(", ", header.Value);
                strBuilder.AppendLine($"{msg} {header.Key}: {val}");
            }

            if (req.Content is not null)
            {
                foreach (var header in req.Content.Headers)
                {
                    strBuilder.AppendLine($"{msg} {header.Key}: {string.Join(", ", header.Value)}");
                }

                strBuilder.AppendLine($"{msg} Content:");
                // Bodies that fail this test, such as binary uploads, leave only the "Content:"
                // marker in the dump.
                if (req.Content is StringContent || req.Headers.IsTextBasedContentType() || req.Content.Headers.IsTextBasedContentType())
                {
                    try
                    {
                        var result = await req.Content.ReadAsStringAsync().ConfigureAwait(false);
                        strBuilder.AppendLine($"{msg} {result}");
                    }
                    catch (Exception e)
                    {
                        // Written without the line prefix, so the error text stands apart from the
                        // tagged lines.
                        strBuilder.AppendLine(e.Message);
                    }
                }
            }

            return strBuilder.ToString();
        }

        public async Task<string> ConvertToString(HttpResponseMessage resp)
        {
            var strBuilder = new StringBuilder();
            // RequestMessage must be set. For cached responses it is assigned by the handler
            // before this call.
            var msg = $"[{resp.RequestMessage!.RequestUri.PathAndQuery}-Response]";
            // Status line such as "HTTPS/1.1 200 OK", with the scheme uppercased and the numeric
            // status code.
            strBuilder.AppendLine($"{msg} {resp.RequestMessage.RequestUri.Scheme.ToUpper()}/{resp.Version} {(int)resp.StatusCode} {resp.ReasonPhrase}");

            foreach (var header in resp.Headers)
            {
                strBuilder.AppendLine($"{msg} {header.Key}: {string.Join(", ", header.Value)}");
            }

            if (resp.Content is not null)
            {
                foreach (var header in resp.Content.Headers)
                {
                    strBuilder.AppendLine($"{msg} {header.Key}: {string.Join(", ", header.Value)}");
                }

                strBuilder.AppendLine($"{msg} Content:");
                // The same text-content test as for requests, so binary response bodies are not
                // read into the log.
                if (resp.Content is StringContent || resp.Headers.IsTextBasedContentType() || resp.Content.Headers.IsTextBasedContentType())
                {
                    try
                    {
                        var result = await resp.Content.ReadAsStringAsync().ConfigureAwait(false);
                        strBuilder.AppendLine($"{msg} {result}");
                    }
                    catch (Exception e)
                    {
                        strBuilder.AppendLine(e.Message);
                    }
                }
            }

            return strBuilder.ToString();
        }
    }
}
