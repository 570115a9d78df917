/*
 * Builds a clickstream event from the base arguments 1614, 11383 and 0 with an optional source
 * page and an optional garage car id.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик на кнопку в тосте добавления машины
    ///</summary>
    public class LorvitraMyAutoAddToastV0 : BaseClickstreamEvent
    {
        public LorvitraMyAutoAddToastV0(System.String fromPage = null, System.Nullable<System.Int64> garageCarId = null): base(1614, 11383, 0)
        {
            this["from_page"] = fromPage;
            // The nullable long is assigned even when absent, in which case the value is null.
            this["garage_car_id"] = garageCarId;
        }

        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
