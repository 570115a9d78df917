/*
 * Plain data holder for one car advert as it comes from the REST API. It covers current and
 * previous price with the change given as numbers and as text, location, seller and phone flags,
 * vehicle specs as numeric codes, favorite and delay state, and image and contact lists. It has no
 * behavior, and most members are nullable, so missing values stay null instead of zero.
 * MarketCommonModel.Adverts and the search responses carry arrays of it.
 */
using System;
using Galralio.Core.Enums;
using Galralio.Core.Models.RestResponses.Favorite;

namespace Galralio.Core.Models.RestResponses
{
    public class CarModel
    {
        public int? Id { get; set; }

        public string Name { get; set; }

        public string ImageUrl { get; set; }

        public bool HasDouble { get; set; }

        public int? Price { get; set; }

        public int? PreviousPrice { get; set; }

        /// <summary>
        /// Diff, DiffRouble and DiffPercent each have a matching Literal string, and nothing here
        /// keeps a number and its text in step.
        /// </summary>
        public int? Diff { get; set; }

        public string DiffLiteral { get; set; }

        public int? DiffRouble { get; set; }

        public string DiffRoubleLiteral { get; set; }

        public int? DiffPercent { get; set; }

        public string DiffPercentLiteral { get; set; }

        public int? OwnersCount { get; set; }

        /// <summary>
        /// RealUtcTime is not nullable, so when it is absent it stays at default(DateTimeOffset)
        /// instead of null.
        /// </summary>
        public DateTimeOffset RealUtcTime { get; set; }

        public int? RegionId { get; set; }

        public string Settlement { get; set; }

        public bool? IsPhoneRegion { get; set; }

        public bool? IsFakeNumber { get; set; }

        public int? PhoneCount { get; set; }

        public bool Is404 { get; set; }

        public double? Volume { get; set; }

        public int? Year { get; set; }

        public int? Mileage { get; set; }

        /// <summary>
        /// Transmission, BodyType, Color, Engine and Drive are raw ints, not enums, so any code
        /// value is kept as it is.
        /// </summary>
        public int? Transmission { get; set; }

        public int? ImagesCount { get; set; }

        public bool IsBroked { get; set; }

        public int? BodyType { get; set; }

        public int? Color { get; set; }

        public bool? HasRegHistory { get; set; }

        public int? MarkId { get; set; }

        public int? ModelId { get; set; }

        public int? GenerationId { get; set; }

        public int? Engine { get; set; }

        public int? ModificationId { get; set; }

        public int? Drive { get; set; }

        public string AvgPriceType { get; set; }

        public int? FavoriteId { get; set; }

        /// <summary>
        /// Favorite holds a nested AdvertFavoriteModel object next to the plain FavoriteId number.
        /// </summary>
        public AdvertFavoriteModel Favorite { get; set; }

        public DateTimeOffset? PublishDate { get; set; }

        public bool? IsShowroom { get; set; }

        public SellerTypeEnum? SellerType { get; set; }

        public string SellerName { get; set; }

        public string Placeholder { get; set; }

        public bool Clicked { get; set; }

        public int? SaleDays { get; set; }

        public int? ExternSource { get; set; }

        public bool? IsCurrent { get; set; }

        public bool? IsExclude { get; set; }

        public bool? IsRight { get; set; }

        public int? AutotekaCheckColorResult { get; set; }

        public int? AutotekaBuyCheckColorState { get; set; }

        /// <summary>
        /// DelayUntil is nullable, while IsDelayed is a plain bool that defaults to false, and the
        /// two are set separately.
        /// </summary>
        public DateTimeOffset? DelayUntil { get; set; }

        public bool IsDelayed { get; set; }

        public bool? ShowAvgPriceStatistics { get; set; }

        public bool IsDisabledByPromocode { get; set; }

        public int[] FilterIds { get; set; }

        public AdvertContactTypes[] ContactTypes { get; set; }

        public GalleryImageModel[] Images { get; set; }
    }
}
