using System;

namespace Galralio.Core.Models.Dto.Garage
{
    /// <summary>
    /// Container for purchase infomation
    /// </summary>
    public class PurchaseDetailsContainer
    {
        /// <summary>
        /// Purchase date
        /// </summary>
        public DateTimeOffset? PurchaseDate { get; set; }
        
        /// <summary>
        /// Purchase price
        /// </summary>
        public Int32? PurchasePrice { get; set; }

        /// <summary>
        /// Estimated sale price
        /// </summary>
        public Int32? EstimatedSalePrice { get; set; }
        
        /// <summary>
        /// Purchased from
        /// </summary>
        public String SellerName { get; set; }
        
        /// <summary>
        /// Purchased from contact
        /// </summary>
        public String SellerPhone { get; set; }
    }
}
