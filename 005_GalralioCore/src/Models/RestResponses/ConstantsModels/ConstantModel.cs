/*
 * Maps one reference-list entry from JSON, binding most properties to explicit camel-case keys,
 * while Code, AlternativeNames and ExternSource carry no attribute and follow the serializer's
 * default naming.
 */
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestResponses.ConstantsModels
{
    /// <summary>
    ///  Модель, представляющая собой элемент списка из справочника.
    /// </summary>
    public class ConstantModel : INameList
    {
        [JsonPropertyName("markId")]
        public int MarkId { get; set; }
        [JsonPropertyName("modelId")]
        public int ModelId { get; set; }
        [JsonPropertyName("sortIndex")]
        public int? SortIndex { get; set; }
        /// <summary>
        /// The JSON key "image" fills ImageUrl, so renaming the property keeps the wire format but
        /// changing the attribute breaks it.
        /// </summary>
        [JsonPropertyName("image")]
        public string ImageUrl { get; set; }
        public string Code { get; set; }
        public string AlternativeNames { get; set; }
        public int? ExternSource { get; set; }

        [JsonPropertyName("id")]
        public int Id { get; set; }
        [JsonPropertyName("name")]
        public string Name { get; set; }
    }

}
