/*
 * Builds a payload-free clickstream event from the base arguments 1614, 7703 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик по пункту меню сверху (Поиск)
    ///</summary>
    public class LorvitraMenuSearchV0 : BaseClickstreamEvent
    {
        public LorvitraMenuSearchV0(): base(1614, 7703, 0)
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
