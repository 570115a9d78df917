/*
 * Groups financial and sales goal lists with one story id.
 */
namespace Galralio.Core.Models.RestResponses.Garage.Goals
{
    public sealed class GarageGoalsInfoDto
    {
        public GarageFinancialGoalInfo[] Financial { get; set; }
        public GarageSalesGoalInfo[] Sales { get; set; }
        public int StoryId { get; set; }
    }
}
