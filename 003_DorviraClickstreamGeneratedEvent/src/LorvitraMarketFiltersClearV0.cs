/*
 * Builds a payload-free clickstream event from the base arguments 1614, 8752 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Сброс фильтров в экране фильтров
    ///</summary>
    public class LorvitraMarketFiltersClearV0 : BaseClickstreamEvent
    {
        public LorvitraMarketFiltersClearV0(): base(1614, 8752, 0)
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
