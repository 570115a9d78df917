/*
 * Builds a clickstream event from the base arguments 1614, 8295 and 3 with the same three optional
 * fields as the promocode find event: a flag, a number and the promo string.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Применение промокода
    ///</summary>
    public class LorvitraPaymentPromocodeApplyV3 : BaseClickstreamEvent
    {
        public LorvitraPaymentPromocodeApplyV3(System.Nullable<System.Boolean> flagStatus = null, System.Nullable<System.Int64> number = null, System.String promo = null): base(1614, 8295, 3)
        {
            // flagStatus is a nullable bool, so it is null when omitted.
            this["flag_status"] = flagStatus;
            this["number"] = number;
            this["promo"] = promo;
        }

        /// <summary>
        /// Declares no required keys.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
