using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик по кнопке "Оценить машину" на виджете (UPD - нет отправки нового события lorvitra.goal.load_time)
    ///</summary>
    public class LorvitraMarketEvaluateV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 8042, version 0. It has no parameters.
        /// </summary>
        public LorvitraMarketEvaluateV0(): base(1614, 8042, 0)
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
