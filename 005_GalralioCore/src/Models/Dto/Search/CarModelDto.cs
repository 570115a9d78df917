/*
 * Carries one car advert as used in search, market and new-car lists. It holds identity, price and
 * its change against the previous price, location and phone details, technical parameters as
 * nullable int codes, favourite and seller data, check statuses, delay state and display flags.
 * Every member is a plain settable property with no logic, so the values depend entirely on
 * whoever fills the object.
 */
using System;
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.RestResponses;

namespace Galralio.Core.Models.Dto.Search
{
    /// <summary>
    /// Carのモデルを表す
    /// </summary>
    public class CarModelDto
    {
        /// <summary>
        /// 車両ID
        /// </summary>
        public int Id { get; set; }
        
        public string Name { get; set; }

        /// <summary>
        /// アドバタイジングイメージのURL
        /// </summary>
        public string ImageUrl { get; set; }
        
        /// <summary>
        /// Kept apart from ImageUrl and ImagesCount, and nothing here keeps the three consistent.
        /// </summary>
        public string[] ImageUrls { get; set; }
        
        public bool HasDouble { get; set; }
        
        public int? Price { get; set; }
        
        public int? PreviousPrice { get; set; }
        
        /// <summary>
        /// Diff, DiffRouble and DiffPercent each come with a string property of the same prefix,
        /// and each of the two is set on its own.
        /// </summary>
        public int? Diff { get; set; }
        
        public string DiffLiteral { get; set; }
        
        public int? DiffRouble { get; set; }
        
        public string DiffRoubleLiteral { get; set; }
        
        public int? DiffPercent { get; set; }

        public string DiffPercentLiteral { get; set; }
        
        public int? OwnersCount { get; set; }

        /// <summary>
        /// Not nullable, so an unset value is default(DateTimeOffset), unlike PublishDate and
        /// DelayUntil, which can be null.
        /// </summary>
        public DateTimeOffset RealUtcTime { get; set; }
        
        public int? RegionId { get; set; }
        
        public string Settlement { get; set; }
        
        public bool? IsPhoneRegion { get; set; }
        
        public bool? IsFakeNumber { get; set; }
        
        public int? PhoneCount { get; set; }

        /// <summary>
        /// Is404 and IsBroked are not nullable and default to false when not set.
        /// </summary>
        public bool Is404 { get; set; }

        public double? Volume { get; set; }

        /// <summary>
        /// 車両リリース年
        /// </summary>
        public int? Year { get; set; }

        public int? Mileage { get; set; }
        
        public int? Transmission { get; set; }
        
        /// <summary>
        /// 写真の数
        /// </summary>
        public int? ImagesCount { get; set; }
        
        public bool IsBroked { get; set; }

        /// <summary>
        /// BodyType, Color, Transmission, Engine and Drive are plain int codes, so nothing in this
        /// type limits their values.
        /// </summary>
        public int? BodyType { get; set; }
        
        /// <summary>
        /// 車両の色
        /// </summary>
        public int? Color { get; set; }
        
        public bool? HasRegHistory { get; set; }

        public int? MarkId { get; set; }
        
        /// <summary>
        /// モデルIDの車
        /// </summary>
        public int? ModelId { get; set; }

        public int? GenerationId { get; set; }

        public int? Engine { get; set; }

        public int? ModificationId { get; set; }

        public int? Drive { get; set; }

        public string AvgPriceType { get; set; }

   
        /// <summary>
        /// Stored apart from the Favorite object below, and nothing here links the two.
        /// </summary>
        public int? FavoriteId { get; set; }
        
        /// <summary>
        /// 車お気に入り情報
        /// </summary>
        public Dto.Favorite.AdvertFavoriteModelDto Favorite { get; set; }

        public DateTimeOffset? PublishDate { get; set; }
        
        public bool IsShowroom { get; set; }

        public SellerTypeEnum? SellerType { get; set; }
        
        public string SellerName { get; set; }
        
        public string Placeholder { get; set; }        
        
        public bool IsBlocked { get; set; }
        
        public bool Clicked { get; set; }
        
        public int? SaleDays { get; set; }
        
        /// <summary>
        /// Both check statuses are nullable enums and stay null when not supplied.
        /// </summary>
        public AutotekaCheckStatus? AutotekaCheckColorResult { get; set; }

        public AutotekaCheckStatus? AutotekaBuyCheckColorState { get; set; }
        
        public string ExternSource { get; set; }

        public bool IsCurrent { get; set; }

        public bool IsExclude { get; set; }

        public bool IsRight { get; set; }

        /// <summary>
        /// The same DelayUntil and IsDelayed pair as in CarDelayModelDto, held here for each
        /// advert.
        /// </summary>
        public DateTimeOffset? DelayUntil { get; set; }

        public bool IsDelayed { get; set; }
        
        public bool ShowAvgPriceStatistics { get; set; }
        
        public bool IsDisabledByPromocode { get; set; }
        
        /// <summary>
        /// FilterIds and ContactTypes default to null, not to empty arrays.
        /// </summary>
        public int[] FilterIds { get; set; }
        
        public AdvertContactTypes[] ContactTypes { get; set; }
    }
}
