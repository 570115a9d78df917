/*
 * Builds a payload-free clickstream event from the base arguments 1614, 8785 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Копирование промокода
    ///</summary>
    public class LorvitraPromocodeCopyV0 : BaseClickstreamEvent
    {
        public LorvitraPromocodeCopyV0(): base(1614, 8785, 0)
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
