/*
 * Refit content serializer built on System.Text.Json with caller-supplied options. Outgoing items
 * become JSON content. Responses are parsed only when their media type mentions JSON; any other
 * body yields the type's default value instead of an error. Form and query field names come from
 * JsonPropertyName attributes.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Refit;

namespace Galralio.Core.Common.Rest
{
    public class JsonNoContentSerializer : IHttpContentSerializer
    {
        private const string JsonType = "json";

        private readonly JsonSerializerOptions _jsonSerializerOptions;

        public JsonNoContentSerializer(JsonSerializerOptions jsonSerializerOptions)
        {
            _jsonSerializerOptions = jsonSerializerOptions;
        }

        public HttpContent ToHttpContent<T>(T item)
        {
            return JsonContent.Create(item, null, _jsonSerializerOptions);
        }

        public Task<T?> FromHttpContentAsync<T>(HttpContent? content, CancellationToken cancellationToken = default)
        {
            // The check is a case-insensitive substring match, so both application/json and
            // application/problem+json are parsed. Null content or a missing Content-Type falls
            // through to the default result.
            if (content?.Headers.ContentType?.MediaType?.ToLowerInvariant()?.Contains(JsonType) == true)
            {
                return content.ReadFromJsonAsync<T>(_jsonSerializerOptions, cancellationToken);
            }

            return Task.FromResult<T?>(default);
        }

        public string? GetFieldNameForProperty(PropertyInfo propertyInfo)
        {
            if (propertyInfo == null)
            {
                throw new ArgumentNullException(nameof(propertyInfo));
            }

            // Null when the property has no JsonPropertyName attribute, inherited ones included.
            return propertyInfo.GetCustomAttributes<JsonPropertyNameAttribute>(true)
                .Select(a => a.Name)
                .FirstOrDefault();
        }
    }
}
