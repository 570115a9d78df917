/*
 * Builds two shared JsonSerializerOptions once, in the static constructor. JsonSettings omits null
 * properties when writing, while ClickstreamJsonSettings writes them. Both read names
 * case-insensitively, write camelCase, accept trailing commas and add Refit's
 * ObjectToInferredTypesConverter.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Refit;

namespace Galralio.Core.Common
{
    public static class Json
    {
        static Json()
        {
            JsonSettings = GetJsonSettings();
            ClickstreamJsonSettings = GetJsonSettings(JsonIgnoreCondition.Never);
        }

        public static JsonSerializerOptions JsonSettings { get; }
        
        public static JsonSerializerOptions ClickstreamJsonSettings { get; }

        /// <summary>
        /// Returns a new instance on each call, so the two properties never share one options
        /// object.
        /// </summary>
        static JsonSerializerOptions GetJsonSettings(JsonIgnoreCondition ignoreCondition = JsonIgnoreCondition.WhenWritingNull) =>
            new()
            {
                DefaultIgnoreCondition = ignoreCondition,
                PropertyNameCaseInsensitive = true,
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                AllowTrailingCommas = true,
                Converters =
                {
                    new ObjectToInferredTypesConverter()
                }
            };
    }
}
