using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик на кнопку "Уточнить товар" в ошибке при создании автопрогноза
    ///</summary>
    ///<remarks>
    /// Устаревшее событие. Новые события - lorvitra.goal.load_time и lorvitra.goal.update
    ///</remarks>
    public class LorvitraGoalUpdateV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 12647, version 0. It carries no parameters, only the group, id and version.
        /// </summary>
        public LorvitraGoalUpdateV0(): base(1614, 12647, 0)
        {
        }

        /// <summary>
        /// Nothing is required because the event has no parameters.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
