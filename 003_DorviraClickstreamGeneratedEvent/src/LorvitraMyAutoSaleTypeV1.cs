/*
 * Builds a clickstream event from the base arguments 1614, 10179 and 1 with one optional "type"
 * string.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Выбор типа продажи в гараже
    ///</summary>
    public class LorvitraMyAutoSaleTypeV1 : BaseClickstreamEvent
    {
        public LorvitraMyAutoSaleTypeV1(System.String type = null): base(1614, 10179, 1)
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
