/*
 * Builds a payload-free clickstream event from the base arguments 1614, 7761 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик по кнопке "Мои поиски"
    ///</summary>
    public class LorvitraSearchMySearchesV0 : BaseClickstreamEvent
    {
        public LorvitraSearchMySearchesV0(): base(1614, 7761, 0)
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
