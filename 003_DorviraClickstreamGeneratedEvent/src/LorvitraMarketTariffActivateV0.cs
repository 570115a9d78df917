using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Открыватия экрана выбора тарифа в разделе "Рынок"
    ///</summary>
    public class LorvitraMarketTariffActivateV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 8043, version 0. It has no parameters.
        /// </summary>
        public LorvitraMarketTariffActivateV0(): base(1614, 8043, 0)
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
