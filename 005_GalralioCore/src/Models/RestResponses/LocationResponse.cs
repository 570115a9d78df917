/*
 * Location record with a name, an IP string, a time-zone number and a region id, with nullable
 * numbers so that missing values stay null.
 */
using System;

namespace Galralio.Core.Models.RestResponses
{
    public class LocationResponse
    {
        public int? Id { get; set; }

        public int? UserId { get; set; }

        public string Name { get; set; }

        public string Ip { get; set; }

        public int? TimeZone { get; set; }

        public int? RegionId { get; set; }
    }
}
