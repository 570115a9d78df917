/*
 * Request naming an advert id, an optional force flag and the action source. The parameterless
 * constructor lets a JSON serializer create it.
 */
using Galralio.Core.Enums;
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestRequests.Search
{
    public class AdvertUserCallRequest
    {
        public AdvertUserCallRequest()
        {
            
        }
        
        public AdvertUserCallRequest(int id, bool? force, AdvertUserActionSourceEnum source)
        {
            Id = id;
            Force = force;
            Source = source;
        }

        public int Id { get; set; }

        /// <summary>
        /// Force is read and written under the JSON name boolValue, not Force.
        /// </summary>
        [JsonPropertyName("boolValue")]
        public bool? Force { get; set; }

        [JsonPropertyName("source")]
        public AdvertUserActionSourceEnum Source { get; set; }
    }
}
