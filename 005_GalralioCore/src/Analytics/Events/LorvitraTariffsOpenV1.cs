using System;

using Dorvira.Clickstream.Generated;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Открытие тарифов
    ///</summary>
    public class LorvitraTariffsOpenV1 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 14119, version 1; group all optional. This event did not come with the generated events
        /// (part 003); its id is numbered here after theirs.
        /// </summary>
        public LorvitraTariffsOpenV1(System.String group = null): base(1614, 14119, 1)
        {
            this["group"] = group;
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
