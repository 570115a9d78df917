/*
 * Builds a clickstream event from the base arguments 1614, 8312 and 1 with one optional
 * "from_page" string.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик по кнопке "Сохранить" в карточке объявления
    ///</summary>
    public class LorvitraMySearchSaveV1 : BaseClickstreamEvent
    {
        public LorvitraMySearchSaveV1(System.String fromPage = null): base(1614, 8312, 1)
        {
            this["from_page"] = fromPage;
        }

        /// <summary>
        /// Returns an empty array, so from_page is not declared required.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
