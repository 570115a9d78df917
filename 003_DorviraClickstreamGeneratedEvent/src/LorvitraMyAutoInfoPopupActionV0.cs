using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Отклик пользователя на попап в гараже (Понятно, Показать в списке, Отмена)
    ///</summary>
    public class LorvitraMyAutoInfoPopupActionV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 10174, version 0. It pairs with popup show 10173 and adds "action".
        /// </summary>
        public LorvitraMyAutoInfoPopupActionV0(System.String action = null, System.String fromPage = null): base(1614, 10174, 0)
        {
            this["action"] = action;
            this["from_page"] = fromPage;
        }

        /// <summary>
        /// No keys are required.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
