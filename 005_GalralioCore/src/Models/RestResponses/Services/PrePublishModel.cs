/*
 * Pre-publish offer text with a minimum price and a delay in minutes.
 */
namespace Galralio.Core.Models.RestResponses.Services
{
    public class PrePublishModel
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public int? MinPrice { get; set; }

        public int? DelayMinutes { get; set; }
    }
}
