/*
 * Builds a payload-free clickstream event from the base arguments 1614, 7762 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик по кнопке "Фильтры"
    ///</summary>
    public class LorvitraSearchFiltersV0 : BaseClickstreamEvent
    {
        public LorvitraSearchFiltersV0(): base(1614, 7762, 0)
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
