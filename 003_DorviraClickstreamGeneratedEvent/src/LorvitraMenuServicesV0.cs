/*
 * Builds a payload-free clickstream event from the base arguments 1614, 7704 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик по пункту меню сверху (Сервисы)
    ///</summary>
    public class LorvitraMenuServicesV0 : BaseClickstreamEvent
    {
        public LorvitraMenuServicesV0(): base(1614, 7704, 0)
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
