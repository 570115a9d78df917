/*
 * Represents one dictionary item for filter criteria that can carry its value as an int, bool,
 * string or date, each nullable so kinds that are not sent stay null.
 */
using System;


using System.Text.Json;
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestResponses.FilterModels
{
    /// <summary>
    /// Последний набор полей, составляющих модель словаря с условиями критериев.
    /// </summary>
    public class DictionaryItemModel : INameList
    {
        [JsonPropertyName("intValue")]
        public int? IntValue { get; set; }
        [JsonPropertyName("boolValue")]
        public bool? BoolValue { get; set; }
        /// <summary>
        /// Checked is a flag separate from BoolValue; each maps to its own JSON key.
        /// </summary>
        [JsonPropertyName("checked")]
        public bool? Checked { get; set; }
        [JsonPropertyName("value")]
        public string Value { get; set; }
        [JsonPropertyName("code")]
        public string Code { get; set; }
        [JsonPropertyName("dateValue")]
        public DateTime? DateValue { get; set; }

        [JsonPropertyName("id")]
        public int Id { get; set; }
        [JsonPropertyName("name")]
        public string Name { get; set; }
    }
}
