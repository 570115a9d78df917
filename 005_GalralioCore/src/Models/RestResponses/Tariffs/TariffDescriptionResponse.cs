/*
 * Tariff description made of a title and its sections as TariffSectionResponse items.
 */
using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestResponses.Tariffs
{
    public class TariffDescriptionResponse
    {
        public string Title { get; set; }

        public TariffSectionResponse[] Sections { get; set; }
    }
}
