/*
 * Builds a clickstream event from the base arguments 1614, 8310 and 1 with one optional "number"
 * long.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик по фильтру
    ///</summary>
    public class LorvitraMySearchesApplyV1 : BaseClickstreamEvent
    {
        public LorvitraMySearchesApplyV1(System.Nullable<System.Int64> number = null): base(1614, 8310, 1)
        {
            this["number"] = number;
        }

        /// <summary>
        /// Returns an empty array, so number may be null.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
