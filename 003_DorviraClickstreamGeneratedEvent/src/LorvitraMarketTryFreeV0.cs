using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик по кнопке "Попробовать бесплатно" на виджете в разделе "Рынок"
    ///</summary>
    public class LorvitraMarketTryFreeV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 8041, version 0. It has no parameters.
        /// </summary>
        public LorvitraMarketTryFreeV0(): base(1614, 8041, 0)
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
