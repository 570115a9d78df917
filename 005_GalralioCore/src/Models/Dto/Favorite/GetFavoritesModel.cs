using Galralio.Core.Models.Dto.Search;

namespace Galralio.Core.Models.Dto.Favorite
{
    /// <summary>
    /// Model with the favorites list.
    /// </summary>
    public class GetFavoritesModel
    {
        /// <summary>
        /// Favorites list.
        /// </summary>
        public CarModelDto[] Items { get; set; } = System.Array.Empty<CarModelDto>();
        
        /// <summary>
        /// Total count.
        /// </summary>
        public int TotalCount { get; set; }
        
        /// <summary>
        /// A message title.
        /// </summary>
        public string MessageTitle { get; set; } = string.Empty;
        
        /// <summary>
        /// A message body.
        /// </summary>
        public string MessageBody { get; set; } = string.Empty;
        
        /// <summary>
        /// A caption of the button that goes to search.
        /// </summary>
        public string ButtonText { get; set; } = string.Empty;
        
        /// <summary>
        /// A button link.
        /// </summary>
        public string ButtonLink { get; set; } = string.Empty;
    }
}
