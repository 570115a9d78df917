/*
 * Favorites filter with a sort code, an optional status list, a date range and a CanAddInGarage
 * flag. Sort is 0 unless set.
 */
using System;
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestRequests.Favorite
{
    public class FavoriteFilter
    {
		public int Sort { get; set; }


		public int[]? Statuses { get; set; }


		public DateTime? DateFrom { get; set; }


		public DateTime? DateTo { get; set; }


		public bool? CanAddInGarage { get; set; }
	}
}
