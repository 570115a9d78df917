using Galralio.Core.Models.Dto.Account;

namespace Galralio.Core.Models.RestRequests.Payment
{
    /// <summary>
    /// Purchase payload for topping up the balance by a decimal amount, set once.
    /// </summary>
    public class TopUpBalanceDataDto : IPurchaseData
    {
        public TopUpBalanceDataDto(decimal amount)
        {
            Amount = amount;
        }

        public decimal Amount { get; }
    }
}
