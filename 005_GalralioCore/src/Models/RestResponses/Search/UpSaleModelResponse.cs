/*
 * Upsell offer content: title, description, button and info texts, image, hint, the offered
 * NewTariffModel and a CanUpsale flag.
 */
using System.Text.Json.Serialization;
using Galralio.Core.Models.RestResponses.Account;

namespace Galralio.Core.Models.RestResponses.Search
{
    public class UpSaleModelResponse
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public string ButtonText { get; set; }

        public string InfoTitle { get; set; }

        public string InfoDescription { get; set; }

        public NewTariffModel Tariff { get; set; }

        /// <summary>
        /// CanUpsale is a plain bool, so it reads false when the API leaves it out.
        /// </summary>
        public bool CanUpsale { get; set; }

        public string Image { get; set; }

        public string Hint { get; set; }
    }
}
