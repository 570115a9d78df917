using Galralio.Core.Models.Dto.Calendar;
using Galralio.Core.Models.Dto.Search;
using System;
using Galralio.Core.Enums;

namespace Galralio.Core.Models.Dto.Favorite
{
    /// <summary>
    /// Dto of advert-related data to create a favorite item.
    /// </summary>
    public class AdvertFavoriteModelDto
    {
        /// <summary>
        /// Favoite record identifier.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Advert identifier.
        /// </summary>
        public int AdvertId { get; set; }

        /// <summary>
        /// User identifier.
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// User name.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Status identifier.
        /// </summary>
        public int? Status { get; set; }

        /// <summary>
        /// User comment.
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Notification flag about an approaching date.
        /// </summary>
        public bool NotifyAtDate { get; set; }

        /// <summary>
        /// A notification date.
        /// </summary>
        public DateTime? NotifyDate { get; set; }
        
        /// <summary>
        /// Notification flag about a price increase.
        /// </summary>
        public bool NotifyAtChangePrice { get; set; }

        /// <summary>
        /// Contact information.
        /// </summary>
        public MerchantCardDto MerchantCardDto { get; set; }

        /// <summary>
        /// Scheduled date for the current favorite entry.
        /// </summary>
        public CalendarEventDto CalendarEventDto { get; set; }

        /// <summary>
        /// Is Purchased.
        /// </summary>
        public bool IsBought { get; set; }
        
        /// <summary>
        /// Creation date.
        /// </summary>
        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// User email.
        /// </summary>
        public string UserEmail { get; set; }

        /// <summary>
        /// Reason rejection.
        /// </summary>
        public string ReasonRejection { get; set; }

        /// <summary>
        /// Redemption price.
        /// </summary>
        public int? RedemptionPrice { get; set; }
        
        /// <summary>
        /// Favorite status.
        /// </summary>
        public FavoriteAdvertStatusType StatusType { get; set; }
        
        /// <summary>
        /// Notify when the price will be greater than...
        /// </summary>
        public int? NotifychangePriceGreater { get; set; }
        
        /// <summary>
        /// Status name.
        /// </summary>
        public string StatusName { get; set; }
    }
}
