/*
 * Builds a payload-free clickstream event from the base arguments 1614, 8067 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Отображение статистики
    ///</summary>
    public class LorvitraMarketRegionsStatItemV0 : BaseClickstreamEvent
    {
        public LorvitraMarketRegionsStatItemV0(): base(1614, 8067, 0)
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
