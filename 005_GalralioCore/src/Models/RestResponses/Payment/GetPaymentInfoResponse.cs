/*
 * Payment screen data. GetPaymentSettingsResponse carries only the payment method, and
 * GetPaymentInfoResponse extends it with the amount, issuer, saved cards, rules link, a price
 * calculation and attention tabs.
 */
using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestResponses.Payment
{
    public class GetPaymentSettingsResponse
    {
        public PaymentMethodEnum Method { get; set; }
    }

    public class GetPaymentInfoResponse : GetPaymentSettingsResponse
    {
        public decimal? Amount { get; set; }

        public PaymentIssuerTypeEnum Issuer { get; set; }

        public SavedPaymentCardData[] BankCards { get; set; }

        public string RulesUrl { get; set; }

        public CalculationDto Calculations { get; set; }

        public AttentionPayDto[] Tabs { get; set; }
    }

    /// <summary>
    /// One row of the price breakdown inside CalculationDto; NeedHighlight marks rows that should
    /// stand out.
    /// </summary>
    public class PriceChangesDto
    {
        public string Title { get; set; }

        public string Value { get; set; }

        public bool NeedHighlight { get; set; }
    }

    public class CalculationDto
    {
        public decimal Price { get; set; }

        public decimal AvailableWriteOffFromBalance { get; set; }

        public PriceChangesDto[] PriceChanges { get; set; }
    }

    /// <summary>
    /// Text block shown as one entry of GetPaymentInfoResponse.Tabs.
    /// </summary>
    public class AttentionPayDto
    {
        public string Title { get; set; }

        public string Subtitle { get; set; }

        public string Description { get; set; }
    }
}
