/*
 * Builds a clickstream event from the base arguments 1614, 10181 and 0 with optional "action" and
 * "from_page" strings.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Действия в добавлении машины (Показать еще, Продолжить, сбросить)
    ///</summary>
    public class LorvitraMyAutoAddCarActionV0 : BaseClickstreamEvent
    {
        public LorvitraMyAutoAddCarActionV0(System.String action = null, System.String fromPage = null): base(1614, 10181, 0)
        {
            this["action"] = action;
            this["from_page"] = fromPage;
        }

        /// <summary>
        /// Neither key is declared required, so both may be left null.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
