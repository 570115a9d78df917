using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestResponses.FilterModels
{
    /// <summary>
    /// Первый набор полей, составляющих модель словаря с условиями критериев.
    /// </summary>
    public class FilterCommonInfoModel
    {
        /// <summary>
        /// Key names are fixed by attribute.
        /// </summary>
        [JsonPropertyName("filterName")]
        public string FilterName { get; set; }
        /// <summary>
        /// Null when the count is absent; 0 is a real count.
        /// </summary>
        [JsonPropertyName("actualCount")]
        public int? ActualCount { get; set; }
    }

}
