/*
 * Builds a clickstream event from the base arguments 1614, 8085 and 5, which keeps the V3 fields
 * premoderation, tariff_id and type and adds four "lorvitra_" fields and region_id; all eight are
 * optional.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Нажатие на кнопку оплаты
    ///</summary>
    public class LorvitraPaymentPaybuttonV5 : BaseClickstreamEvent
    {
        /// <summary>
        /// Each nullable bool can be true, false or null, and callers that skip one still send a
        /// null under its key.
        /// </summary>
        public LorvitraPaymentPaybuttonV5(System.Nullable<System.Boolean> lorvitraCheckSwitch = null, System.Nullable<System.Int64> lorvitraChecksCount = null, System.Nullable<System.Boolean> lorvitraEarlyAccessAllRegions = null, System.Nullable<System.Boolean> lorvitraEarlyAccessSwitch = null, System.Nullable<System.Boolean> premoderation = null, System.Nullable<System.Int64> regionId = null, System.Nullable<System.Int64> tariffId = null, System.String type = null): base(1614, 8085, 5)
        {
            // Every key is written in snake_case; the parameter lorvitraCheckSwitch becomes
            // "lorvitra_check_switch", and the others follow the same rule.
            this["lorvitra_check_switch"] = lorvitraCheckSwitch;
            this["lorvitra_checks_count"] = lorvitraChecksCount;
            this["lorvitra_early_access_all_regions"] = lorvitraEarlyAccessAllRegions;
            this["lorvitra_early_access_switch"] = lorvitraEarlyAccessSwitch;
            this["premoderation"] = premoderation;
            this["region_id"] = regionId;
            this["tariff_id"] = tariffId;
            this["type"] = type;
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
