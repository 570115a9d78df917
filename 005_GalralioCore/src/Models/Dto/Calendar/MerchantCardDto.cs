using System;

namespace Galralio.Core.Models.Dto.Calendar
{
    /// <summary>
    /// DTO of the merchant card
    /// </summary>
    public class MerchantCardDto
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public Int32 Id { get; set; }
        
        /// <summary>
        /// Name of the merchant
        /// </summary>
        public String Name { get; set; }
        
        /// <summary>
        /// phone number of the merchant
        /// </summary>
        public String Phone { get; set; }
        
        /// <summary>
        /// additional phone number of the merchant
        /// </summary>
        public String AdditionalPhone { get; set; }

        /// <summary>
        /// A date of calling the merchant
        /// </summary>
        public DateTime DateCall { get; set; }

        /// <summary>
        /// Comment
        /// </summary>
        public String Comment { get; set; }
        
        /// <summary>
        /// Favorite advert identifier
        /// </summary>
        public Int32 FavoriteId { get; set; }
        
        /// <summary>
        /// Evaluate identifier
        /// </summary>
        public Int32? EvaluateId { get; set; }
    }
}
