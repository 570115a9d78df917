/*
 * Describes one purchasable subscription option with several price fields, a discount percent, a
 * preformatted price string and a tariff option type. Every field is nullable, and none is
 * computed from another here.
 */
using Galralio.Core.Enums;
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.Dto.Subscription
{
    public class SubscriptionOptionDto
    {
        public int? Id { get; set; }
        public int? Type { get; set; }
        public int? Count { get; set; }
        public int? Price { get; set; }
        public string? PriceString { get; set; }
        public int? DiscountPrice { get; set; }
        public int? OnePrice { get; set; }
        public int? DiscountPercent { get; set; }
        public string? Name { get; set; }
        public string? Description { get; set; }
        public TariffOptionTypeEnum? TariffOptionType { get; set; }
    }
}
