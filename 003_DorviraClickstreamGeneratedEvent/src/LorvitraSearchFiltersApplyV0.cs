/*
 * Builds a payload-free clickstream event from the base arguments 1614, 8305 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Изменение параметров в фильтрах поиска
    ///</summary>
    public class LorvitraSearchFiltersApplyV0 : BaseClickstreamEvent
    {
        public LorvitraSearchFiltersApplyV0(): base(1614, 8305, 0)
        {
        }

        /// <summary>
        /// Returns a new empty array on each call, so no key is required.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
