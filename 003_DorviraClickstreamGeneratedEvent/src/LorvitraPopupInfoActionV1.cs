/*
 * Builds a clickstream event from the base arguments 1614, 8045 and 1 with optional "action" and
 * "type" strings; it is hidden from editor completion, and the V5 event reuses 8045 with 5.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// [deprecated] Действия с информационными экранами в баннерах с промоакцией
    ///</summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class LorvitraPopupInfoActionV1 : BaseClickstreamEvent
    {
        public LorvitraPopupInfoActionV1(System.String action = null, System.String type = null): base(1614, 8045, 1)
        {
            this["action"] = action;
            this["type"] = type;
        }

        /// <summary>
        /// Declares no required keys.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
