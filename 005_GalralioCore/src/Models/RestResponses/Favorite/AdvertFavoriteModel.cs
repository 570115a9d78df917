/*
 * Holds one user's saved advert with its comment, notification settings, status, purchase outcome
 * and attached merchant-card and calendar-event data.
 */
using System;

using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Calendar;

using JetBrains.Annotations;

namespace Galralio.Core.Models.RestResponses.Favorite
{
    public sealed class AdvertFavoriteModel
    {
        public int Id { get; set; }
        public int AdvertId { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// Status is a nullable int, StatusType an enum and StatusName a string; nothing in this
        /// class keeps the three consistent.
        /// </summary>
        public int? Status { get; set; }
        /// <summary>
        /// CanBeNull only guides static analysis; it adds no runtime check.
        /// </summary>
        [CanBeNull]
        public string Comment { get; set; }
        public bool NotifyAtDate { get; set; }
        public DateTime? NotifyDate { get; set; }
        public bool NotifyAtChangePrice { get; set; }
        public MerchantCardDto MerchantCardDto { get; set; }
        public CalendarEventDto CalendarEventDto { get; set; }
        public bool IsBought { get; set; }
        public DateTime? CreateDate { get; set; }
        public string UserEmail { get; set; }
        public string ReasonRejection { get; set; }
        public int? RedemptionPrice { get; set; }
        public FavoriteAdvertStatusType StatusType { get; set; }
        public int? NotifychangePriceGreater { get; set; }
        public string StatusName { get; set; }
    }
}
