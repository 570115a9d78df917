/*
 * Builds a clickstream event from the base arguments 1614, 9536 and 1 with one optional "type"
 * string.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик по сообщению в ЦУ
    ///</summary>
    public class LorvitraNotificatonCenterItemV1 : BaseClickstreamEvent
    {
        public LorvitraNotificatonCenterItemV1(System.String type = null): base(1614, 9536, 1)
        {
            this["type"] = type;
        }

        /// <summary>
        /// Returns an empty array, so type is not declared required.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
