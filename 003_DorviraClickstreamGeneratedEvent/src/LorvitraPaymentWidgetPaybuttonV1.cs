/*
 * Builds a clickstream event from the base arguments 1614, 8238 and 1 holding two optional flags;
 * EditorBrowsable(Never) keeps it out of editor completion, and the V4 event shares 8238 but
 * passes 4.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Нажатие на кнопку в оплате в модалке виджета
    ///</summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class LorvitraPaymentWidgetPaybuttonV1 : BaseClickstreamEvent
    {
        public LorvitraPaymentWidgetPaybuttonV1(System.Nullable<System.Boolean> hasSavedCards = null, System.Nullable<System.Boolean> saveCardEnabled = null): base(1614, 8238, 1)
        {
            // Both flags are nullable bools, so null means the caller passed no value.
            this["has_saved_cards"] = hasSavedCards;
            this["save_card_enabled"] = saveCardEnabled;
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
