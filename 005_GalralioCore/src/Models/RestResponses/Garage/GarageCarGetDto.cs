/*
 * Describes one garage car in full: its links to advert, check and galleries, technical details as
 * ids and display names, purchase and sale records, costs, estimates and a feed. Costs appear
 * twice, as AdditionalCosts keyed by name and AllCosts keyed by category id, and nothing here
 * keeps the two in step. Values such as Volume and OwnersCount are strings ready for display,
 * while MarkId, ModelId, GenerationId and Power stay numeric.
 */
using System;
using System.Collections.Generic;

using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Check;
using Galralio.Core.Resources;

namespace Galralio.Core.Models.RestResponses.Garage
{
    public sealed class GarageCarGetDto
    {
        public int Id { get; set; }
        public int? AdvertCarId { get; set; }
        public int? CheckId { get; set; }
        public int? ImageGalleryId { get; set; }
        public int? FileGalleryId { get; set; }
        public string Name { get; set; }
        public int? Year { get; set; }
        /// <summary>
        /// Transmission, BodyType and Engine hold ids while the matching Name strings hold display
        /// text; this class does not tie them together.
        /// </summary>
        public int? Transmission { get; set; }
        public string TransmissionName { get; set; }
        /// <summary>
        /// A string, unlike the numeric volume in the create and update bodies.
        /// </summary>
        public string Volume { get; set; }
        public int? Mileage { get; set; }
        public string Generation { get; set; }
        public string Notification { get; set; }
        public int? BodyType { get; set; }
        public string BodyTypeName { get; set; }
        public string OwnersCount { get; set; }
        public int? Engine { get; set; }
        public string EngineName { get; set; }
        public string DriveName { get; set; }
        public string Color { get; set; }
        public string ImageUrl { get; set; }

        /// <summary>
        /// Расположение, флаг true == правый руль. null, если не указано
        /// </summary>
        public bool? IsRight { get; set; }

        /// <summary>
        /// Состояние, флаг - был в ремонте. null, если не указано
        /// </summary>
        public bool? IsBroked { get; set; }

        public string Comment { get; set; }

        #region Financial

        public DateTimeOffset? PurchaseDate { get; set; }
        public int? PurchasePrice { get; set; }
        public string SellerName { get; set; }
        public string SellerPhone { get; set; }

        public DateTimeOffset? SaleDate { get; set; }
        public int? SalePrice { get; set; }
        public string BuyerName { get; set; }
        public string BuyerPhone { get; set; }

        /// <summary>
        /// Keys are cost names; values are nullable, so an entry may exist without an amount.
        /// </summary>
        public Dictionary<string, int?> AdditionalCosts { get; set; }

        /// <summary>
        /// Stored as given; this class does not derive it from the purchase, sale and cost fields.
        /// </summary>
        public int? ProfitAmount { get; set; }

        #endregion

        public DateTimeOffset? CreateDate { get; set; }

        public AutotekaFeedDto Feed { get; set; }

        #region Метрики

        public int? EstimatedSalePrice { get; set; }
        public int? EstimatedProfitAmount { get; set; }
        public int? DaysOnSale { get; set; }

        /// <summary>
        /// Nullable enum; null when no colour result is set.
        /// </summary>
        public AutotekaCheckStatus? AutotekaCheckColorResult { get; set; }

        #endregion

        /// <summary>
        /// Keyed by category id, with each entry also carrying its own Id.
        /// </summary>
        public Dictionary<int, GarageCarCategoryResponseDto> AllCosts { get; set; }

        /// <summary>
        /// Идентификатор марки [ИД марки Autoteka Api]
        /// </summary>
        public int? MarkId { get; set; }
        /// <summary>
        /// Идентификатор модели [ИД Модели Autoteka API]
        /// </summary>
        public int? ModelId { get; set; }
        /// <summary>
        /// Идентификатор поколения [ИД Поколения Autoteka API]
        /// </summary>
        public int? GenerationId { get; set; }
        /// <summary>
        /// Мощность двигателя, л.с.
        /// </summary>
        public int? Power { get; set; }
    }
}
