/*
 * Turns a failed HTTP response into a Refit ApiException whose DisplayMessage gives text fit to
 * show. CreateAsync reads the body as a string, tries to parse it as a BaseResponse<string>
 * envelope, and passes both the raw text and the parsed value to a DefaultRestException. Read and
 * parse failures are swallowed, so a bad body cannot break the building of the exception, which is
 * returned rather than thrown.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading.Tasks;
using Galralio.Core.Enums;
using Refit;

namespace Galralio.Core.Common.Rest
{
    /// <summary>
    /// Базовый класс для перехвата ошибок запросов REST
    /// </summary>
    public abstract class RestException : ApiException
    {
        /// <summary>
        /// Text for the user, chosen by each subclass from whatever the response carried.
        /// </summary>
        public abstract string DisplayMessage { get; }

        protected RestException(
            string exceptionMessage,
            HttpRequestMessage message,
            HttpMethod httpMethod,
            string content,
            HttpStatusCode statusCode,
            string reasonPhrase,
            HttpResponseHeaders headers,
            RefitSettings refitSettings,
            Exception innerException = null)
            : base(exceptionMessage, message, httpMethod, content, statusCode, reasonPhrase, headers, refitSettings,
                innerException)
        {
        }

        public static async Task<Exception> CreateAsync(HttpResponseMessage response, RefitSettings refitSettings, TypeHttpClient typeHttpClient, Exception innerException = null)
        {
            // For a 404 with reason "Not Found" this reads "Response status code does not indicate
            // success: 404 (Not Found)."
            string exceptionMessage = $"Response status code does not indicate success: {(int)response.StatusCode} ({response.ReasonPhrase}).";

            var content = await GetContent(response);
            // The body is kept twice: parsed into Error, and as raw text in Content for the
            // fallback in DisplayMessage.
            return new DefaultRestException(
                ReadContent<Models.RestResponses.BaseResponse<string>>(content, Json.JsonSettings),
                exceptionMessage,
                response.RequestMessage,
                response.RequestMessage.Method,
                content,
                response.StatusCode,
                response.ReasonPhrase,
                response.Headers,
                refitSettings,
                innerException);
        }

        private static async Task<string> GetContent(HttpResponseMessage response)
        {
            // A response with no content gives null, which ReadContent then treats as nothing to
            // parse.
            if (response.Content == null)
            {
                return null;
            }

            try
            {
                return await response.Content
                    .ReadAsStringAsync()
                    .ConfigureAwait(false);
            }
            catch
            {
                // A body that cannot be read also becomes null instead of an exception thrown in
                // the middle of error handling.
                return null;
            }
        }

        private static T ReadContent<T>(string content, JsonSerializerOptions jsonSettings)
        {
            // An empty or whitespace-only body skips the parser and yields default(T).
            if (string.IsNullOrWhiteSpace(content))
            {
                return default(T);
            }

            try
            {
                return JsonSerializer.Deserialize<T>(content, jsonSettings);
            }
            catch
            {
                // Invalid JSON or a shape that does not match T also yields default(T), so a
                // plain-text error body still reaches the exception as Content.
                return default(T);
            }
        }

        public class DefaultRestException : RestException
        {
            public Models.RestResponses.BaseResponse<string> Error { get; }

            public DefaultRestException(
                Models.RestResponses.BaseResponse<string> error,
                string exceptionMessage,
                HttpRequestMessage message,
                HttpMethod httpMethod,
                string content,
                HttpStatusCode statusCode,
                string reasonPhrase,
                HttpResponseHeaders headers,
                RefitSettings refitSettings,
                Exception innerException = null)
                : base(exceptionMessage, message, httpMethod, content, statusCode, reasonPhrase, headers, refitSettings,
                    innerException)
            {
                Error = error;
            }

            public override string DisplayMessage
            {
                get
                {
                    // The parsed envelope message comes first, then the raw body, then the
                    // status-line message. For example, a body "Service down" that is not JSON
                    // leaves Error null, so "Service down" is shown.
                    if (!string.IsNullOrWhiteSpace(Error?.Message))
                    {
                        return Error.Message;
                    }

                    if (!string.IsNullOrWhiteSpace(Content))
                    {
                        return Content;
                    }

                    return Message;
                }
            }
        }
    }
}
