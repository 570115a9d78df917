/*
 * Adds target, sold and remaining car counts to the shared goal fields.
 */
namespace Galralio.Core.Models.RestResponses.Garage.Goals
{
    public sealed class GarageSalesGoalInfo : GarageGoalInfoDto
    {
        public int TargetCarsAmount { get; set; }
        public int SoldCarsAmount { get; set; }
        public int RemainingSoldCarsAmount { get; set; }
    }
}
