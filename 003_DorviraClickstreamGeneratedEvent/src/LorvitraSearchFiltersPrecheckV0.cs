/*
 * Builds a payload-free clickstream event from the base arguments 1614, 8302 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Тогл "Предпроверка" в фильтрах
    ///</summary>
    public class LorvitraSearchFiltersPrecheckV0 : BaseClickstreamEvent
    {
        public LorvitraSearchFiltersPrecheckV0(): base(1614, 8302, 0)
        {
        }

        /// <summary>
        /// Returns a new empty array on each call, so no key is required.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
