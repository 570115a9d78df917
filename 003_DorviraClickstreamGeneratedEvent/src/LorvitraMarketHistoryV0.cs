/*
 * Builds a payload-free clickstream event from the base arguments 1614, 8063 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// История поиска машин [DEPRECATED]
    ///</summary>
    public class LorvitraMarketHistoryV0 : BaseClickstreamEvent
    {
        public LorvitraMarketHistoryV0(): base(1614, 8063, 0)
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
