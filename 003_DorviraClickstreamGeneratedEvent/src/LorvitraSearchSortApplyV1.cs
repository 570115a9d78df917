/*
 * Builds a clickstream event from the base arguments 1614, 8299 and 1 with optional "period_type"
 * and "type" strings.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Выбор сортировки в рамках фильтра "Мои поиски"
    ///</summary>
    public class LorvitraSearchSortApplyV1 : BaseClickstreamEvent
    {
        public LorvitraSearchSortApplyV1(System.String periodType = null, System.String type = null): base(1614, 8299, 1)
        {
            // The periodType parameter is stored under the key "period_type".
            this["period_type"] = periodType;
            this["type"] = type;
        }

        /// <summary>
        /// Declares no required keys, so both may be null.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
