/*
 * Builds a payload-free clickstream event from the base arguments 1614, 8294 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Тап на кнопку ввода промокода
    ///</summary>
    public class LorvitraPaymentPromocodeOpenV0 : BaseClickstreamEvent
    {
        public LorvitraPaymentPromocodeOpenV0(): base(1614, 8294, 0)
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
