/*
 * Builds a payload-free clickstream event from the base arguments 1614, 7764 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик по кнопке "Поделиться"
    ///</summary>
    public class LorvitraMarketShareV0 : BaseClickstreamEvent
    {
        public LorvitraMarketShareV0(): base(1614, 7764, 0)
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
