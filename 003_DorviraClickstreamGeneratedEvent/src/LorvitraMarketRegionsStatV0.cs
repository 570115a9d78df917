/*
 * Builds a payload-free clickstream event from the base arguments 1614, 8065 and 0, next to the
 * statistics item event's 8067.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Открытие "Статистики по регионам РФ"
    ///</summary>
    public class LorvitraMarketRegionsStatV0 : BaseClickstreamEvent
    {
        public LorvitraMarketRegionsStatV0(): base(1614, 8065, 0)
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
