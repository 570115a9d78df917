/*
 * Builds a payload-free clickstream event from the base arguments 1614, 8753 and 0; the filter
 * clear event differs only in using 8752.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Применение фильтров в экране фильтров
    ///</summary>
    public class LorvitraMarketFiltersApplyV0 : BaseClickstreamEvent
    {
        public LorvitraMarketFiltersApplyV0(): base(1614, 8753, 0)
        {
        }

        /// <summary>
        /// Declares no required keys.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
