using System;

using Dorvira.Clickstream.Generated;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Действие в попапе пробного тарифа
    ///</summary>
    public class LorvitraTariffsDemoPopupV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 14116, version 0; action all optional. This event did not come with the generated events
        /// (part 003); its id is numbered here after theirs.
        /// </summary>
        public LorvitraTariffsDemoPopupV0(System.String action = null): base(1614, 14116, 0)
        {
            this["action"] = action;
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
