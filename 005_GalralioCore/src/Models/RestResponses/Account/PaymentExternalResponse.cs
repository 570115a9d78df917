namespace Galralio.Core.Models.RestResponses.Account
{
    /// <summary>
    /// Returns a payment id together with an external URL.
    /// </summary>
    public class PaymentExternalResponse
    {
        public int Id { get; set; }
        public string Url { get; set; }
    }
}
