/*
 * Builds a clickstream event from the base arguments 1614, 13273 and 0 carrying one optional
 * "garage_car_id".
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Открытие списка расходов из таймлайна в ППО
    ///</summary>
    public class LorvitraMyAutoOpenExpensesListV0 : BaseClickstreamEvent
    {
        public LorvitraMyAutoOpenExpensesListV0(System.Nullable<System.Int64> garageCarId = null): base(1614, 13273, 0)
        {
            this["garage_car_id"] = garageCarId;
        }

        /// <summary>
        /// Returns an empty array, so the car id is not declared required.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
