/*
 * Builds a clickstream event from the base arguments 1614, 10183 and 2, carrying the same two
 * fields, "data" and "garage_car_id", as the buyout info event.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Сохранение информации по продаже на экране добавления машины
    ///</summary>
    public class LorvitraMyAutoAddSaleInfoV2 : BaseClickstreamEvent
    {
        public LorvitraMyAutoAddSaleInfoV2(System.Object data = null, System.Nullable<System.Int64> garageCarId = null): base(1614, 10183, 2)
        {
            // Any object is accepted for data; null is stored when the argument is omitted.
            this["data"] = data;
            this["garage_car_id"] = garageCarId;
        }

        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
