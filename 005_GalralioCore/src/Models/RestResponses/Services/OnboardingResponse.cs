/*
 * Onboarding slides read from the onboarding_my_auto key. Each slide has a title, content and
 * light and dark image URLs, all bound to lowercase JSON keys.
 */
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestResponses.Services
{
    public class OnboardingResponse
    {
        [JsonPropertyName("onboarding_my_auto")]
        public OnboardingModel[] OnboardingMyAuto { get; set; }
    }

    public class OnboardingModel
    {
        [JsonPropertyName("title")]
        public string Title { get; set; }

        [JsonPropertyName("content")]
        public string Content { get; set; }

        [JsonPropertyName("imageUrl")]
        public string ImageUrl { get; set; }

        [JsonPropertyName("darkImageUrl")]
        public string DarkImageUrl { get; set; }
    }
}
