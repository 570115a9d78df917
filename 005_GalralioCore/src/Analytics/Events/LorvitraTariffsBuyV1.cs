using System;

using Dorvira.Clickstream.Generated;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Покупка тарифа
    ///</summary>
    public class LorvitraTariffsBuyV1 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 14113, version 1; period, type all optional. This event did not come with the generated events
        /// (part 003); its id is numbered here after theirs.
        /// </summary>
        public LorvitraTariffsBuyV1(System.String period = null, System.String type = null): base(1614, 14113, 1)
        {
            this["period"] = period;
            this["type"] = type;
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
