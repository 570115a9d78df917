/*
 * Builds a clickstream event from the base arguments 1614, 10180 and 0 with one optional "type"
 * string.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Открытие добавления машины из разных источников
    ///</summary>
    public class LorvitraMyAutoAddSourceV0 : BaseClickstreamEvent
    {
        public LorvitraMyAutoAddSourceV0(System.String type = null): base(1614, 10180, 0)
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
