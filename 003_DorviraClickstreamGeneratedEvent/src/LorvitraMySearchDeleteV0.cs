/*
 * Builds a payload-free clickstream event from the base arguments 1614, 8311 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик на кнопку "Удалить фильтр"
    ///</summary>
    public class LorvitraMySearchDeleteV0 : BaseClickstreamEvent
    {
        public LorvitraMySearchDeleteV0(): base(1614, 8311, 0)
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
