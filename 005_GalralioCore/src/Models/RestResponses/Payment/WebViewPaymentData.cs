/*
 * Web-view payment payload; MakeWebViewPaymentResponse treats it as present only when Url passes
 * IsUrl.
 */
namespace Galralio.Core.Models.RestResponses.Payment
{
    public class WebViewPaymentData : IWebViewPayment
    {
        public string Url { get; set; }
    }
}
