/*
 * Navigation argument whose main data, a tariff group item, goes to the NavigationParameter base.
 * A free tariff, an optional group type and an upsell flag travel alongside it.
 */
using Galralio.Core.Enums;
using Galralio.Core.ViewModels.Tariffs.Items;

namespace Galralio.Core.Navigation.Parameters
{
    public class TariffsNavigationParameter : NavigationParameter<NewTariffsGroupItemViewModel>
    {
        /// <summary>
        /// IsUpsale defaults to false but, unlike the other values, stays settable after
        /// construction.
        /// </summary>
        public TariffsNavigationParameter(NewTariffsGroupItemViewModel data, NewTariffItemViewModel freeTariff,
            TariffGroupTypeEnum? tariffGroupType = null, bool isUpsale = false)
            : base(data)
        {
            FreeTariff = freeTariff;
            TariffGroupType = tariffGroupType;
            IsUpsale = isUpsale;
        }

        public NewTariffItemViewModel FreeTariff { get; }
        public TariffGroupTypeEnum? TariffGroupType { get; }
        public bool IsUpsale { get; set; }
    }
}
