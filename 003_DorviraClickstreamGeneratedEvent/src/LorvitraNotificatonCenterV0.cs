using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик по кнопке "Обновления для вас" в гараже
    ///</summary>
    public class LorvitraNotificatonCenterV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 9535, version 0. It has no parameters.
        /// </summary>
        public LorvitraNotificatonCenterV0(): base(1614, 9535, 0)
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
