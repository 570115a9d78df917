using System;

using Dorvira.Clickstream.Generated;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Переключение отложенной публикации
    ///</summary>
    public class LorvitraTariffsSwitchPremoderationAccessV1 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 14122, version 1; page, is_on all optional. This event did not come with the generated events
        /// (part 003); its id is numbered here after theirs.
        /// </summary>
        public LorvitraTariffsSwitchPremoderationAccessV1(System.String page = null, System.Boolean? isOn = null): base(1614, 14122, 1)
        {
            this["page"] = page;
            this["is_on"] = isOn;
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
