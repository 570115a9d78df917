/*
 * Builds a clickstream event from the base arguments 1614, 8238 and 4, which keeps V1's
 * has_saved_cards and save_card_enabled and adds four "lorvitra_" fields, region_id and tariff_id;
 * all eight are optional.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Нажатие на кнопку в оплате в модалке виджета
    ///</summary>
    public class LorvitraPaymentWidgetPaybuttonV4 : BaseClickstreamEvent
    {
        /// <summary>
        /// The argument order is alphabetical by parameter name, not grouped by meaning, so a
        /// positional caller can easily misplace adjacent bools; named arguments avoid this.
        /// </summary>
        public LorvitraPaymentWidgetPaybuttonV4(System.Nullable<System.Boolean> hasSavedCards = null, System.Nullable<System.Boolean> lorvitraCheckSwitch = null, System.Nullable<System.Int64> lorvitraChecksCount = null, System.Nullable<System.Boolean> lorvitraEarlyAccessAllRegions = null, System.Nullable<System.Boolean> lorvitraEarlyAccessSwitch = null, System.Nullable<System.Int64> regionId = null, System.Nullable<System.Boolean> saveCardEnabled = null, System.Nullable<System.Int64> tariffId = null): base(1614, 8238, 4)
        {
            // Each parameter is written under its snake_case form, for example saveCardEnabled
            // becomes "save_card_enabled".
            this["has_saved_cards"] = hasSavedCards;
            this["lorvitra_check_switch"] = lorvitraCheckSwitch;
            this["lorvitra_checks_count"] = lorvitraChecksCount;
            this["lorvitra_early_access_all_regions"] = lorvitraEarlyAccessAllRegions;
            this["lorvitra_early_access_switch"] = lorvitraEarlyAccessSwitch;
            this["region_id"] = regionId;
            this["save_card_enabled"] = saveCardEnabled;
            this["tariff_id"] = tariffId;
        }

        /// <summary>
        /// Declares no required keys.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
