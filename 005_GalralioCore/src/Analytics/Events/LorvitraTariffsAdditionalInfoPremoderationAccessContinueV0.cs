using System;

using Dorvira.Clickstream.Generated;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Переход к настройке отложенной публикации со страницы о ней
    ///</summary>
    public class LorvitraTariffsAdditionalInfoPremoderationAccessContinueV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 14125, version 0; no fields. This event did not come with the generated events
        /// (part 003); its id is numbered here after theirs. The views (part 004) send it.
        /// </summary>
        public LorvitraTariffsAdditionalInfoPremoderationAccessContinueV0(): base(1614, 14125, 0)
        {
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
