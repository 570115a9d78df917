/*
 * Builds a clickstream event from the base arguments 1614, 11385 and 1 with an untyped "data"
 * object and an optional garage car id.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Оставление расходов на машину
    ///</summary>
    public class LorvitraMyAutoAddExpensesV1 : BaseClickstreamEvent
    {
        public LorvitraMyAutoAddExpensesV1(System.Object data = null, System.Nullable<System.Int64> garageCarId = null): base(1614, 11385, 1)
        {
            // Because data is an object, the caller decides what structure it holds.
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
