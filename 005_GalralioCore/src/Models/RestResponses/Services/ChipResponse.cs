/*
 * Entry-point data bound to the snake_case key autoteka_my_auto_entry_point. It holds a story id
 * and chips, each chip having a title and light and dark image URLs.
 */
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestResponses.Services
{
    public class ChipResponse
    {
        [JsonPropertyName("autoteka_my_auto_entry_point")]
        public AutotekaMyAutoEntryPoint MyAutoEntryPoint { get; set; }
    }

    public class AutotekaMyAutoEntryPoint
    {
        /// <summary>
        /// FirstCarAddedStoryId is a plain int, 0 when absent.
        /// </summary>
        [JsonPropertyName("firstCarAddedStoryId")]
        public int FirstCarAddedStoryId { get; set; }

        [JsonPropertyName("chips")]
        public ChipModel[] Chips { get; set; }
    }

    public class ChipModel
    {
        [JsonPropertyName("title")]
        public string Title { get; set; }

        [JsonPropertyName("imageUrl")]
        public string ImageUrl { get; set; }

        [JsonPropertyName("darkImageUrl")]
        public string DarkImageUrl { get; set; }
    }
}
