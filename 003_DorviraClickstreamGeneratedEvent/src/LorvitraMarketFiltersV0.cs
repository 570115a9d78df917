/*
 * Builds a payload-free clickstream event from the base arguments 1614, 7765 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик по кнопке "Фильтры"
    ///</summary>
    public class LorvitraMarketFiltersV0 : BaseClickstreamEvent
    {
        public LorvitraMarketFiltersV0(): base(1614, 7765, 0)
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
