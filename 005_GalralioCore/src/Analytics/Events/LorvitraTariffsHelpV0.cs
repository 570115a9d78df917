using System;

using Dorvira.Clickstream.Generated;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Открытие помощи по тарифам
    ///</summary>
    public class LorvitraTariffsHelpV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 14117, version 0; position all optional. This event did not come with the generated events
        /// (part 003); its id is numbered here after theirs.
        /// </summary>
        public LorvitraTariffsHelpV0(System.String position = null): base(1614, 14117, 0)
        {
            this["position"] = position;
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
