/*
 * Builds a clickstream event from the base arguments 1614, 10175 and 1 with an untyped "data"
 * object and an optional "garage_car_id".
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Сохранение/перетирание информации в добавлении машины при выбранном типе "Выкупить"
    ///</summary>
    public class LorvitraMyAutoAddBuyoutInfoV1 : BaseClickstreamEvent
    {
        public LorvitraMyAutoAddBuyoutInfoV1(System.Object data = null, System.Nullable<System.Int64> garageCarId = null): base(1614, 10175, 1)
        {
            // data is typed as object, so any value is accepted here, and its shape is left to the
            // caller.
            this["data"] = data;
            this["garage_car_id"] = garageCarId;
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
