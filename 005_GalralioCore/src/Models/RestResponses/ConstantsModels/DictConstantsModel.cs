/*
 * Wraps one named reference list: a key, a description and its ConstantModel entries, each bound
 * to a lowercase JSON key.
 */
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestResponses.ConstantsModels
{
    /// <summary>
    ///  Модель, представляющая собой набор из справочника.
    /// </summary>
    public class DictConstantsModel
    {
        [JsonPropertyName("key")]
        public string Key { get; set; }
        [JsonPropertyName("description")]
        public string Description { get; set; }
        [JsonPropertyName("data")]
        public ConstantModel[] Data { get; set; }
    }
}
