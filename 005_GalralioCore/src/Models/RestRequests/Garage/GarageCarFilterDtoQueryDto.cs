/*
 * Paged garage query. Filter starts as a new GarageFilter, so it is non-null unless reassigned,
 * while the paging, ordering and count fields are optional.
 */
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto;

namespace Galralio.Core.Models.RestRequests.Garage
{
	public class GarageCarFilterDtoQueryDto
	{
		public GarageFilter Filter { get; set; } = new GarageFilter();
		public int? Take { get; set; }
		public int? Skip { get; set; }
		public OrderModel[]? Order { get; set; }
		public bool? WithCount { get; set; }
	}
}
