using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик по кнопке "Пройти обучение" в блоке онбординга
    ///</summary>
    ///<remarks>
    /// Deprecated
    ///</remarks>
    public class LorvitraMainNewbieTrainingV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 7770, version 0. It has no parameters.
        /// </summary>
        public LorvitraMainNewbieTrainingV0(): base(1614, 7770, 0)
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
