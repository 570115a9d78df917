namespace Galralio.Core.Models.Dto.EcoOffer
{
    /// <summary>
    /// Minified Dto containing basic information about an EcoOffer subscriber.
    /// </summary>
    public class LiteEcoOfferDto
    {
        /// <summary>
        /// Flag about whether it is required to have the user's Dorvira identifier,
        /// so they could connect the partner's offer.
        /// </summary>
        public bool NeedDorviraIdPopup { get; set; }
    }
}
