/*
 * Turns two payment response shapes into one read-only result holding an id and a paid flag. For
 * the 3-D Secure response, the id is its InvoiceId and the flag is its Success value.
 */
using Galralio.Core.Models.RestResponses.Payment;

namespace Galralio.Core.Models
{
	public class PurchaseResult : IReadOnlyIdentifiedObject<int>
	{
		public PurchaseResult(MakePaymentResponse payment)
		{
			Id = payment.Id;
			WasSuccessfullyPaid = payment.WasSuccessfullyPaid;
		}

		public PurchaseResult(ThreeDSecurePayResponse payment)
		{
			Id = payment.InvoiceId;
			WasSuccessfullyPaid = payment.Success;
		}

		public bool WasSuccessfullyPaid { get; }
		public int Id { get; }
	}
}
