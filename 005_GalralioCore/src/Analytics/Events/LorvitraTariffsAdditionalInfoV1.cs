using System;

using Dorvira.Clickstream.Generated;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Дополнительная информация о тарифе
    ///</summary>
    public class LorvitraTariffsAdditionalInfoV1 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 14112, version 1; page, type all optional. This event did not come with the generated events
        /// (part 003); its id is numbered here after theirs.
        /// </summary>
        public LorvitraTariffsAdditionalInfoV1(System.String page = null, System.String type = null): base(1614, 14112, 1)
        {
            this["page"] = page;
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
