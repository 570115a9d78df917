using System;

namespace Galralio.Core.Models.Dto.Favorite
{
    /// <summary>
    /// DTO of the favorite filter
    /// </summary>
    public class FavoriteFilterDto
    {
        /// <summary>
        /// Fast sorting.
        /// </summary>
        public int Sort { get; set; }
        
        /// <summary>
        /// Status codes.
        /// </summary>
        public int[] Statuses { get; set; }
        
        /// <summary>
        /// Date from.
        /// </summary>
        public DateTime? DateFrom { get; set; }
        
        /// <summary>
        /// Date to.
        /// </summary>
        public DateTime? DateTo { get; set; }
        
        /// <summary>
        /// Filter by the "can add to garage" flag.
        /// </summary>
        public bool? CanAddInGarage { get; set; }
    }
}
