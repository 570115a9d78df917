/*
 * Builds a clickstream event from the base arguments 1614, 8809 and 1 with one optional "type"
 * string.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Тап на push - уведомление в сервисе
    ///</summary>
    public class LorvitraPushClickV1 : BaseClickstreamEvent
    {
        public LorvitraPushClickV1(System.String type = null): base(1614, 8809, 1)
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
