using System;
using Galralio.Core.Enums;

namespace Galralio.Core.Models.Dto.Favorite
{
    /// <summary>
    /// FavoriteEditDto
    /// </summary>
    public class FavoriteEditDto
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public Int32 Id { get; set; }

        /// <summary>
        /// Advert identifier
        /// </summary>
        public Int32 AdvertId { get; set; }

        /// <summary>
        /// Comment
        /// </summary>
        public String Comment { get; set; }

        /// <summary>
        /// Reason rejection
        /// </summary>
        public String ReasonRejection { get; set; }

        /// <summary>
        /// Redemption price
        /// </summary>
        public Int32? RedemptionPrice { get; set; }

        /// <summary>
        /// Favorite status
        /// </summary>
        public FavoriteAdvertStatusType StatusType { get; set; }
        
        /// <summary>
        /// Favorite status identifier
        /// </summary>
        public Int32? Status { get; set; }
        
        /// <summary>
        /// Notification flag about an approaching date.
        /// </summary>
        public Boolean? NotifyAtDate { get; set; }

        /// <summary>
        /// A notification date
        /// </summary>
        public DateTime? NotifyDate { get; set; }

        /// <summary>
        /// Notification flag about a price increase.
        /// </summary>
        public Boolean? NotifyAtChangePrice { get; set; }

        /// <summary>
        /// Notify when the price will be greater than...
        /// </summary>
        public Int32? NotifychangePriceGreater { get; set; }
    }
}
