/*
 * Garage filter holding a single IsSold flag, which is false by default.
 */
using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestRequests.Garage
{
	public class GarageFilter
	{
		public bool IsSold { get; set; }
	}
}
