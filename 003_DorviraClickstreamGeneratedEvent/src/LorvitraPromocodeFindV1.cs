/*
 * Builds a clickstream event from the base arguments 1614, 8784 and 1 carrying the same
 * flag_status, number and promo fields as the promocode apply event.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// [deprecated]Ввёл, скидка найдена, но почему-то не применилась
    ///</summary>
    public class LorvitraPromocodeFindV1 : BaseClickstreamEvent
    {
        public LorvitraPromocodeFindV1(System.Nullable<System.Boolean> flagStatus = null, System.Nullable<System.Int64> number = null, System.String promo = null): base(1614, 8784, 1)
        {
            // The key names match the apply event exactly.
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
