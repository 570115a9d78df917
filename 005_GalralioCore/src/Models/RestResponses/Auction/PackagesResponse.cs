/*
 * The available packages with the default one, plus flags for first payment and deferred payment
 * availability.
 */
namespace Galralio.Core.Models.RestResponses.Auction
{
    public class PackagesResponse
    {
        public PackageResponse[] Packages { get; set; }
        public PackageResponse DefaultPackage { get; set; }
        public bool IsFirstPayment { get; set; }
        public bool DeferPaymentAvailable { get; set; }
    }
}
