using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик на кнопку "Попробовать снова" в ошибке при создании автопрогноза
    ///</summary>
    ///<remarks>
    /// Устаревшее событие. Новые события - lorvitra.goal.load_time и lorvitra.goal.update
    ///</remarks>
    public class LorvitraGoalTryAgainV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 12645 in group 1614, version 0. A null fromPage is still written under
        /// "from_page"; no key is required.
        /// </summary>
        public LorvitraGoalTryAgainV0(System.String fromPage = null): base(1614, 12645, 0)
        {
            this["from_page"] = fromPage;
        }

        /// <summary>
        /// An empty array means the base class demands no parameter for this event.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
