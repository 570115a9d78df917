/*
 * Adds target, earned and remaining amounts to the shared goal fields; none are derived here.
 */
namespace Galralio.Core.Models.RestResponses.Garage.Goals
{
    public sealed class GarageFinancialGoalInfo : GarageGoalInfoDto
    {
        public int TargetAmount { get; set; }
        public int EarnedAmount { get; set; }
        public int RemainingAmount { get; set; }
    }
}
