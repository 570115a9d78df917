/*
 * Upsell text with a title, a description and an optional discount.
 */
namespace Galralio.Core.Models.RestResponses.Services
{
    public class UpsaleProModel
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public int? Discount { get; set; }
    }
}
