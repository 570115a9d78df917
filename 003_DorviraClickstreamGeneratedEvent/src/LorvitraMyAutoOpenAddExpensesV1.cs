/*
 * Builds a clickstream event from the base arguments 1614, 13271 and 1 with an optional
 * "from_page" string and an optional "garage_car_id" long.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Открытие добавления расходов из истории выписки и предложения внести расходы
    ///</summary>
    public class LorvitraMyAutoOpenAddExpensesV1 : BaseClickstreamEvent
    {
        public LorvitraMyAutoOpenAddExpensesV1(System.String fromPage = null, System.Nullable<System.Int64> garageCarId = null): base(1614, 13271, 1)
        {
            this["from_page"] = fromPage;
            this["garage_car_id"] = garageCarId;
        }

        /// <summary>
        /// Declares no required keys, so both fields may be null.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
