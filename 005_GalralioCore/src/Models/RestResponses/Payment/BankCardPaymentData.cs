/*
 * Result of a bank-card payment request; for 3-D Secure it carries the ACS URL, the MD and PaReq
 * values and the term URL.
 */
namespace Galralio.Core.Models.RestResponses.Payment
{
    public class BankCardPaymentData : IWebViewPayment
    {
        public int InvoiceId { get; set; }

        public bool Success { get; set; }

        public string Message { get; set; }

        public bool? Is3DSecure { get; set; }

        public string AcsUrl { get; set; }

        public long? Md { get; set; }

        public string PaReq { get; set; }

        public string TermUrl { get; set; }
    }
}
