using System;

using Dorvira.Clickstream.Generated;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Действие на лендинге минимального тарифа
    ///</summary>
    public class LorvitraTariffsMinTariffLandingActionV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 14118, version 0; type_landing, type_click all optional. This event did not come with the generated events
        /// (part 003); its id is numbered here after theirs.
        /// </summary>
        public LorvitraTariffsMinTariffLandingActionV0(System.String typeLanding = null, System.String typeClick = null): base(1614, 14118, 0)
        {
            this["type_landing"] = typeLanding;
            this["type_click"] = typeClick;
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
