namespace Galralio.Core.Models.Dto.Auction
{
    /// <summary>
    /// Display name and description for an auction chip.
    /// </summary>
    public class ChipsInfoDto
    {
        /// <summary>
        /// Display name
        /// </summary>
        public string DisplayName { get; set; }
        
        /// <summary>
        /// Description.
        /// </summary>
        public string Description { get; set; }
    }
}
