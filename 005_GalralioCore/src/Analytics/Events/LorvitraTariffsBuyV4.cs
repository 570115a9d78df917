using System;

using Dorvira.Clickstream.Generated;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Покупка тарифа
    ///</summary>
    public class LorvitraTariffsBuyV4 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 14114, version 4; source, checks_switch, checks_count, delay_switch, premoderation_switch, period, special_offer_id, tariff_id, group all optional. This event did not come with the generated events
        /// (part 003); its id is numbered here after theirs.
        /// </summary>
        public LorvitraTariffsBuyV4(System.String source = null, System.Boolean? checksSwitch = null, System.Int64? checksCount = null, System.Boolean? delaySwitch = null, System.Boolean? premoderationSwitch = null, System.String period = null, System.Int64? specialOfferId = null, System.Int64? tariffId = null, System.String group = null): base(1614, 14114, 4)
        {
            this["source"] = source;
            this["checks_switch"] = checksSwitch;
            this["checks_count"] = checksCount;
            this["delay_switch"] = delaySwitch;
            this["premoderation_switch"] = premoderationSwitch;
            this["period"] = period;
            this["special_offer_id"] = specialOfferId;
            this["tariff_id"] = tariffId;
            this["group"] = group;
        }

        /// <summary>
        /// No keys are required.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
