/*
 * Builds a payload-free clickstream event from the base arguments 1614, 7706 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик по пункту меню сверху (Рынок)
    ///</summary>
    public class LorvitraMenuMarketV0 : BaseClickstreamEvent
    {
        public LorvitraMenuMarketV0(): base(1614, 7706, 0)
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
