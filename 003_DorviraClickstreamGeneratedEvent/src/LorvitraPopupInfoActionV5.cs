/*
 * Builds a clickstream event from the base arguments 1614, 8045 and 5 that extends V1's action and
 * type with a "bid" long and an untyped "data" object; it is also hidden from editor completion.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Действия с информационными экранами в баннерах с промоакцией
    ///</summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class LorvitraPopupInfoActionV5 : BaseClickstreamEvent
    {
        public LorvitraPopupInfoActionV5(System.String action = null, System.Nullable<System.Int64> bid = null, System.Object data = null, System.String type = null): base(1614, 8045, 5)
        {
            this["action"] = action;
            this["bid"] = bid;
            // data accepts any object, so its structure is left to the caller.
            this["data"] = data;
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
