/*
 * A user's package record: type, package id, count, start and end times, the linked payment, and
 * EndDays held as a TimeSpan.
 */
using System;

namespace Galralio.Core.Models.RestResponses.Services
{
    public class AutotekaPackagesModel
    {
        public int? Id { get; set; }

        public int? UserId { get; set; }

        public int? Type { get; set; }

        public int? AutotekaPackageId { get; set; }

        public int? Count { get; set; }

        public DateTime? StartTime { get; set; }

        public DateTime? EndTime { get; set; }

        public int? PaymentId { get; set; }

        public TimeSpan? EndDays { get; set; }
    }
}
