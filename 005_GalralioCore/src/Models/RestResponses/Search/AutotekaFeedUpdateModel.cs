/*
 * Check-state update for one advert. The JSON keys advertCarId and advertCarAutotekaCheckState map
 * onto Id and AutotekaCheckState, which lets it serve as IIdentifiedObject<int>.
 */
using Galralio.Core.Models;
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestResponses.Search
{
    public class AutotekaFeedUpdateModel : IIdentifiedObject<int>
    {
        [JsonPropertyName("advertCarAutotekaCheckState")]
        public int AutotekaCheckState { get; set; }

        [JsonPropertyName("advertCarId")]
        public int Id { get; set; }
    }
}
