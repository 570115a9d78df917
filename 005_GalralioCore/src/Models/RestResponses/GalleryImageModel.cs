/*
 * Image entry for an advert gallery, bound to the lowercase JSON keys url and title.
 */
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestResponses
{
    public class GalleryImageModel
    {
        [JsonPropertyName("url")]
        public string Url { get; set; }

        [JsonPropertyName("title")]
        public string Title { get; set; }
    }
}
