/*
 * Pre-publish offer details: price, clicks count, region ids, a delay in minutes, and the duration
 * given as a value, a string, a day count and display text.
 */
namespace Galralio.Core.Models.RestResponses.Services
{
    public class DorviraPrePublishModel
    {
        public int? Price { get; set; }

        public int? ClicksCount { get; set; }

        public int[] RegionsIds { get; set; }

        public int? DelayMinutes { get; set; }

        public int? DurationValue { get; set; }

        public string Duration { get; set; }

        public int? Days { get; set; }

        public string DurationText { get; set; }
    }
}
