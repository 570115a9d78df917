using System;

using Dorvira.Clickstream.Generated;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Переключение проверок в тарифе
    ///</summary>
    public class LorvitraTariffsSwitchChecksV2 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 14121, version 2; page, is_on, count all optional. This event did not come with the generated events
        /// (part 003); its id is numbered here after theirs.
        /// </summary>
        public LorvitraTariffsSwitchChecksV2(System.String page = null, System.Boolean? isOn = null, System.Int64? count = null): base(1614, 14121, 2)
        {
            this["page"] = page;
            this["is_on"] = isOn;
            this["count"] = count;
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
