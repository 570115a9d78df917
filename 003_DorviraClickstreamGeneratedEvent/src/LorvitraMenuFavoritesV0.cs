/*
 * Builds a payload-free clickstream event from the base arguments 1614, 7705 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик по пункту меню сверху (Избранное)
    ///</summary>
    public class LorvitraMenuFavoritesV0 : BaseClickstreamEvent
    {
        public LorvitraMenuFavoritesV0(): base(1614, 7705, 0)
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
