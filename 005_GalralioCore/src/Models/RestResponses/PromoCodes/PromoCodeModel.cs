/*
 * Promocode definition with tariff ids, a discount or balance bonus, a validity window, check
 * counts, type, user type, display flags and texts.
 */
using System;
using System.Text.Json.Serialization;
using Galralio.Core.Models.RestResponses.Account;

namespace Galralio.Core.Models.RestResponses.PromoCodes
{
    public class PromoCodeModel
    {
        public int Id { get; set; }

        /// <summary>
        /// The code text arrives under the JSON key code and the type under type, so renaming these
        /// properties does not change the wire format.
        /// </summary>
        [JsonPropertyName("code")]
        public string PromoCode { get; set; }

        public int[] TariffIds { get; set; }

        public string TariffName { get; set; }

        public int? Discount { get; set; }

        public int? AddBalance { get; set; }

        public DateTime? StartDateTime { get; set; }

        public DateTime? EndDateTime { get; set; }

        public int? TariffDaysCount { get; set; }

        public int? ChecksCount { get; set; }

        public int? HardChecksCount { get; set; }

        public int[] ValidFor { get; set; }

        [JsonPropertyName("type")]
        public PromoCodeType PromoCodeType { get; set; }

        public PromoCodeUserType UserType { get; set; }

        public bool ShowInMain { get; set; }

        /// <summary>
        /// Deleted is only a flag in the payload, and this class does not filter on it.
        /// </summary>
        public bool Deleted { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string ShortDescription { get; set; }
    }
}
