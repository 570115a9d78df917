using System;

using Dorvira.Clickstream.Generated;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Добавление отложенной публикации в тариф
    ///</summary>
    public class LorvitraTariffsAdditionalInfoPremoderationAccessAddV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 14110, version 0; days, region_id all optional. This event did not come with the generated events
        /// (part 003); its id is numbered here after theirs.
        /// </summary>
        public LorvitraTariffsAdditionalInfoPremoderationAccessAddV0(System.Int64? days = null, System.Int64? regionId = null): base(1614, 14110, 0)
        {
            this["days"] = days;
            this["region_id"] = regionId;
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
