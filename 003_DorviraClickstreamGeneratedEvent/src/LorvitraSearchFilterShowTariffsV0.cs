/*
 * Builds a payload-free clickstream event from the base arguments 1614, 10162 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraSearchFilterShowTariffsV0 : BaseClickstreamEvent
    {
        public LorvitraSearchFilterShowTariffsV0(): base(1614, 10162, 0)
        {
        }

        /// <summary>
        /// Returns a new empty array, so no key is required.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
