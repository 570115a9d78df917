using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Появление и клики на элементах страницы заполенния информации о методе продажи
    ///</summary>
    public class LorvitraMyAutoPageActionV1 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 10182, version 1. Both action and garage_car_id are optional.
        /// </summary>
        public LorvitraMyAutoPageActionV1(System.String action = null, System.Nullable<System.Int64> garageCarId = null): base(1614, 10182, 1)
        {
            this["action"] = action;
            this["garage_car_id"] = garageCarId;
        }

        /// <summary>
        /// No keys are required.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
