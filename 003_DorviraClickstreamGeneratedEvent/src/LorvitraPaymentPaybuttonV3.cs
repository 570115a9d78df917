/*
 * Builds a clickstream event from the base arguments 1614, 8085 and 3; EditorBrowsable(Never)
 * hides the class from editor completion, and the V5 event shares 8085 but passes 5.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Нажатие на кнопку оплаты
    ///</summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class LorvitraPaymentPaybuttonV3 : BaseClickstreamEvent
    {
        /// <summary>
        /// Nullable bool premoderation gives three states: true, false, or null when omitted.
        /// </summary>
        public LorvitraPaymentPaybuttonV3(System.Nullable<System.Boolean> premoderation = null, System.Nullable<System.Int64> tariffId = null, System.String type = null): base(1614, 8085, 3)
        {
            this["premoderation"] = premoderation;
            this["tariff_id"] = tariffId;
            this["type"] = type;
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
