/*
 * A target number of cars to sell by a deadline.
 */
using System;

namespace Galralio.Core.Models.RestResponses.Garage.Goals
{
    public sealed class GarageSalesGoalDto
    {
        public int CarsAmount { get; set; }
        public DateTime DeadlineAt { get; set; }
    }
}
