/*
 * Widget entry with an image, priority, display seconds, a deep link and a link type. The last two
 * bind to the JSON keys DeepLink and LinkType.
 */
using System.Text.Json.Serialization;
using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestResponses.Widgets
{
    public class WidgetModel : BaseModel<int>
    {
        public string ImageUrl { get; set; }

        public int Priority { get; set; }

        public int ShowImageSeconds { get; set; }

        [JsonPropertyName("DeepLink")]
        public string WidgetDeepLink { get; set; }

        [JsonPropertyName("LinkType")]
        public StoryButtonType WidgetLinkType { get; set; }

        public override string ToString()
        {
            // Joins all fields into one debug line; for example, Id 5 and Priority 2 begin it as
            // "Id: 5;Priority: 2; ImageUrl: ...".
            return $"{nameof(Id)}: {Id};"
                   + $"{nameof(Priority)}: {Priority}; {nameof(ImageUrl)}: {ImageUrl};"
                   + $"{nameof(WidgetDeepLink)}: {WidgetDeepLink}; {nameof(ShowImageSeconds)}: {ShowImageSeconds}; "
                   + $"{nameof(WidgetLinkType)}: {WidgetLinkType};";
        }
    }
}
