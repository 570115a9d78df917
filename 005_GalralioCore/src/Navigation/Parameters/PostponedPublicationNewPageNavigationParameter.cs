/*
 * A region array fixed at construction plus settable tariff options; IsChooseTariff starts true,
 * the other flags start false, and the tariff id and type start null.
 */
using Galralio.Core.Enums;
using Galralio.Core.Models.RestResponses.Common;

namespace Galralio.Core.Navigation.Parameters
{
    public class PostponedPublicationNewPageNavigationParameter : INavigationParameter
    {
        public PostponedPublicationNewPageNavigationParameter(RegionItem[] regions)
        {
            Regions = regions;
        }

        public RegionItem[] Regions { get; }
        
        public bool IsChooseTariff { get; set; } = true;

        public bool IsConfigureTariffVisible { get; set; }

        public bool IsPopupBuyVisible { get; set; }

        public int? TariffId { get; set; }
        
        public TariffTypeEnum? TariffType { get; set; }

        public bool IsUpsale { get; set; }
    }
}
