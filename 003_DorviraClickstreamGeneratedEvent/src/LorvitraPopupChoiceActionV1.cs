/*
 * Builds a clickstream event from the base arguments 1614, 8314 and 1 with optional "action" and
 * "type" strings.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Выбор действия в promo-модалке
    ///</summary>
    public class LorvitraPopupChoiceActionV1 : BaseClickstreamEvent
    {
        public LorvitraPopupChoiceActionV1(System.String action = null, System.String type = null): base(1614, 8314, 1)
        {
            this["action"] = action;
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
