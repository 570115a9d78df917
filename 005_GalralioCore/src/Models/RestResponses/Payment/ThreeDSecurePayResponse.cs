namespace Galralio.Core.Models.RestResponses.Payment
{
    /// <summary>
    /// Ответ от апи после оплаты 3Secure картой.
    /// </summary>
    public class ThreeDSecurePayResponse
    {
        /// <summary>
        /// The invoice id ties this result back to the payment.
        /// </summary>
        public bool Success { get; set; }

        public int InvoiceId { get; set; }

        public string Message { get; set; }
    }
}
