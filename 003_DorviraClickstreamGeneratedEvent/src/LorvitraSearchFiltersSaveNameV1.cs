using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Выбор имени сохраняемого поиска с указанием источника открытия экрана - попап (с листинга) или полноэкранное открытие (с экрана фильтров)
    ///</summary>
    public class LorvitraSearchFiltersSaveNameV1 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 8306, version 1. "from_page" records whether the screen opened as a popup or full
        /// screen, and it may be null.
        /// </summary>
        public LorvitraSearchFiltersSaveNameV1(System.String fromPage = null): base(1614, 8306, 1)
        {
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
