/*
 * Market search parameters that extend AutotekaFilter with make, model, region, price, mileage,
 * seller and other criteria. When Refit builds a query string from this object, each array marked
 * with CollectionFormat.Multi sends one repeated key per element. For example, Years {2019, 2020}
 * becomes Years=2019&Years=2020.
 */
using Refit;
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestRequests.Market
{
	public class GetMarketRequestParameters : AutotekaFilter
	{
		public int? MarkId { get; set; }

		public int? ModelId { get; set; }

		[Query(CollectionFormat.Multi)]
		public int[]? GenerationIds { get; set; }

		[Query(CollectionFormat.Multi)]
		public int[]? BodyTypes { get; set; }

		[Query(CollectionFormat.Multi)]
		public int[]? Engines { get; set; }

		public string? AdvertType { get; set; }

		public long? AdvertId { get; set; }

		public int? ModificationId { get; set; }

		[Query(CollectionFormat.Multi)]
		public int[]? DorviraRegionIds { get; set; }

		[Query(CollectionFormat.Multi)]
		public int[]? DorviraLocationIds { get; set; }

		[Query(CollectionFormat.Multi)]
		public int[]? DriveIds { get; set; }

		[Query(CollectionFormat.Multi)]
		public int[]? TransmissionIds { get; set; }

		[Query(CollectionFormat.Multi)]
		public double[]? Volumes { get; set; }

		public string? CarState { get; set; }

		[Query(CollectionFormat.Multi)]
		public int[]? Years { get; set; }

		public int? MinSaleDays { get; set; }

		public int? MaxSaleDays { get; set; }

		[Query(CollectionFormat.Multi)]
		public int[]? SourceIds { get; set; }

		/// <summary>
		/// SellerType holds one value and SellerTypeList holds several. Both can be set at once,
		/// and nothing here reconciles them.
		/// </summary>
		public int? SellerType { get; set; }

		[Query(CollectionFormat.Multi)]
		public int[]? SellerTypeList { get; set; }

		[Query(CollectionFormat.Multi)]
		public int[]? Powers { get; set; }

		/// <summary>
		/// The min/max pairs here and below are independent nullable bounds, with no ordering
		/// check.
		/// </summary>
		public int? OwnersCountMin { get; set; }

		public int? OwnersCountMax { get; set; }

		public int? Radius { get; set; }

		public int? MaxMileage { get; set; }

        public int? MinMileage { get; set; }


		public int? MinPrice { get; set; }

        public int? MaxPrice { get; set; }

        public int? Wheel { get; set; }

		[Query(CollectionFormat.Multi)]
		public int[]? ExcludeAdvertIds { get; set; }

		public string? Share { get; set; }

		/// <summary>
		/// IsFilterNull is a non-nullable bool, so it always has a value and is false by default.
		/// </summary>
		public bool IsFilterNull { get; set; }
	}
}
