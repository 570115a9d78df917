/*
 * A money target with its deadline, given as DateTime.
 */
using System;

namespace Galralio.Core.Models.RestResponses.Garage.Goals
{
    public sealed class GarageFinancialGoalDto
    {
        public int Amount { get; set; }
        public DateTime DeadlineAt { get; set; }
    }
}
