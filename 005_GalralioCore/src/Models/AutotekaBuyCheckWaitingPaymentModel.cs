/*
 * Pairs a check preview offered for purchase with its integer payment id.
 */
using Galralio.Core.Models.Dto.Check;

namespace Galralio.Core.Models
{
    public class AutotekaBuyCheckWaitingPaymentModel
    {
        public AutotekaCheckInfoDto PreviewToBuy { get; set; }
        public int PaymentId { get; set; }
    }
}
