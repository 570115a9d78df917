namespace Galralio.Core.Models.RestResponses.Payment
{
    /// <summary>
    /// Payment data answered by a make-payment request (web view or bank card).
    /// </summary>
    public interface IWebViewPayment
    {
    }
}
