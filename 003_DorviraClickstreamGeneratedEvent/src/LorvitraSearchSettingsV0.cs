using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик по кнопке "Действия" рядом с сохраненным фильтром
    ///</summary>
    public class LorvitraSearchSettingsV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 7759, version 0. It has no parameters.
        /// </summary>
        public LorvitraSearchSettingsV0(): base(1614, 7759, 0)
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
