using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик по кнопке "Сбросить" в фильтрах поиска
    ///</summary>
    public class LorvitraSearchFiltersClearV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 8300, version 0. It has no parameters.
        /// </summary>
        public LorvitraSearchFiltersClearV0(): base(1614, 8300, 0)
        {
        }

        /// <summary>
        /// No parameters, so none are required.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
