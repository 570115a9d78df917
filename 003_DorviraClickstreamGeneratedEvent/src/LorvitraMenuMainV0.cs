/*
 * Builds a payload-free clickstream event from the base arguments 1614, 7702 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик по логотипу ПА
    ///</summary>
    public class LorvitraMenuMainV0 : BaseClickstreamEvent
    {
        public LorvitraMenuMainV0(): base(1614, 7702, 0)
        {
        }

        /// <summary>
        /// Returns a new empty array; no key is required.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
