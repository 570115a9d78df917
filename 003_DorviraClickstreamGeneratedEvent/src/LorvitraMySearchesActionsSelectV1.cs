/*
 * Builds a clickstream event from the base arguments 1614, 8313 and 1 with one optional "type"
 * string.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Действия с уведомлениями в выборе фильтров
    ///</summary>
    public class LorvitraMySearchesActionsSelectV1 : BaseClickstreamEvent
    {
        public LorvitraMySearchesActionsSelectV1(System.String type = null): base(1614, 8313, 1)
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
