/*
 * One feed entry: an icon, display text and an optional numeric color.
 */
namespace Galralio.Core.Models.RestResponses.Check
{
    public sealed class AutotekaFeedItem
    {
        public string Icon { get; set; }
        public int? Color { get; set; }
        public string Text { get; set; }
    }
}
