/*
 * Builds a clickstream event from the base arguments 1614, 11387 and 0 that describes one form
 * input as a name/value pair of strings, plus an optional garage car id.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Взаимодействие пользователя с полями ввода информации самом гараже
    ///</summary>
    public class LorvitraMyAutoPageAddInfoV0 : BaseClickstreamEvent
    {
        public LorvitraMyAutoPageAddInfoV0(System.String formInputFieldName = null, System.String formInputFieldValue = null, System.Nullable<System.Int64> garageCarId = null): base(1614, 11387, 0)
        {
            this["form_input_field_name"] = formInputFieldName;
            // The value is a string, so the caller has to convert a numeric or date input to text
            // before it is passed in.
            this["form_input_field_value"] = formInputFieldValue;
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
