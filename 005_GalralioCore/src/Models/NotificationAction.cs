/*
 * Describes a notification action read from JSON with snake_case keys. It can deserialize an array
 * of actions from a string and flatten one action back into a string dictionary.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using Galralio.Core.Common.Logger;

namespace Galralio.Core.Models {

    public class NotificationAction {
        [System.Text.Json.Serialization.JsonPropertyName("id")]
        public string Id { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("open_link")]
        public string OpenLink { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("open_link_destination")]
        public string OpenLinkDestination { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("open_link_analytics")]
        public string OpenLinkAnalytics { get; set; }

        /// <summary>
        /// Keys match the JSON names except Id, which goes under action_id. Properties that are
        /// null stay as null values.
        /// </summary>
        public IDictionary<string, string> ToDictionary() =>
            new Dictionary<string, string>
            {
                ["action_id"] = Id,
                ["open_link"] = OpenLink,
                ["open_link_destination"] = OpenLinkDestination,
                ["open_link_analytics"] = OpenLinkAnalytics,
            };

        public static NotificationAction[] DeserializeActions(string actions)
        {
            try
            {
                // Trailing commas in the JSON are accepted rather than rejected.
                return JsonSerializer.Deserialize<NotificationAction[]>(actions, new JsonSerializerOptions
                {
                    AllowTrailingCommas = true
                });
            }
            catch (Exception e)
            {
                LoggerExtensions.Error(Serilog.Log.Logger, e, nameof(DeserializeActions));
                return null;
            }
        }
    }
}
