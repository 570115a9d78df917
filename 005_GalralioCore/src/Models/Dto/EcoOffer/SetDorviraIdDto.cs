namespace Galralio.Core.Models.Dto.EcoOffer
{
    /// <summary>
    /// A request to set the user's Dorvira identifier.
    /// </summary>
    public class SetDorviraIdDto
    {
        /// <summary>
        /// Identifier.
        /// </summary>
        public long DorviraUserId { get; set; }
    }
}
