/*
 * Navigation argument for a 3-D Secure step: a byte payload for the base, two URLs, and a
 * TaskCompletionSource for the purchase result.
 */
using System.Threading.Tasks;
using Galralio.Core.Models;

namespace Galralio.Core.Navigation.Parameters
{
    public class ThreeDSecureNavParam : NavigationParameter<byte[]>
    {
        public ThreeDSecureNavParam(byte[] data, string acsUrl, string termUrl, TaskCompletionSource<PurchaseResult> taskCompletionSource) : base(data)
        {
            AcsUrl = acsUrl;
            TermUrl = termUrl;
            TaskCompletionSource = taskCompletionSource;
        }

        public string AcsUrl { get; }
        public string TermUrl { get; }
        /// <summary>
        /// Shared with the caller, who can await its Task. Whichever code completes it hands back
        /// the PurchaseResult.
        /// </summary>
        public TaskCompletionSource<PurchaseResult> TaskCompletionSource { get; }
    }
}
