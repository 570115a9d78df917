/*
 * Builds a clickstream event from the base arguments 1614, 14055 and 0 with three optional
 * strings: "action", "from_page" and "type".
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Открытие страницы для перехода на другой переход с главной страницы
    ///</summary>
    public class LorvitraOptionBlockV0 : BaseClickstreamEvent
    {
        public LorvitraOptionBlockV0(System.String action = null, System.String fromPage = null, System.String type = null): base(1614, 14055, 0)
        {
            this["action"] = action;
            // The fromPage parameter is stored under the key "from_page".
            this["from_page"] = fromPage;
            this["type"] = type;
        }

        /// <summary>
        /// Declares no required keys, so any of the three may be null.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
