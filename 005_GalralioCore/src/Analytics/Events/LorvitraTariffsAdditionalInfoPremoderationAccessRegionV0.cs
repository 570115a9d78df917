using System;

using Dorvira.Clickstream.Generated;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Выбор региона отложенной публикации
    ///</summary>
    public class LorvitraTariffsAdditionalInfoPremoderationAccessRegionV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 14111, version 0; days, region_id all optional. This event did not come with the generated events
        /// (part 003); its id is numbered here after theirs.
        /// </summary>
        public LorvitraTariffsAdditionalInfoPremoderationAccessRegionV0(System.Int64? days = null, System.Int64? regionId = null): base(1614, 14111, 0)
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
