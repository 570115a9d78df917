/*
 * Shared goal fields: id, creation and deadline times, optional completion time, day counts and
 * status, inherited by financial and sales goals.
 */
using Galralio.Core.Enums;
using System;

namespace Galralio.Core.Models.RestResponses.Garage.Goals
{
    public class GarageGoalInfoDto
    {
        public int Id { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime DeadlineAt { get; set; }
        public DateTime? CompletedAt { get; set; }
        public int? CompletedInDays { get; set; }
        public int? RemainDays { get; set; }
        public GarageGoalStatus Status { get; set; }
    }
}
