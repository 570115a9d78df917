using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Выбор выбор тематики направления (Купля-продажа, Товары, Недвижимость)
    ///</summary>
    ///<remarks>
    /// Устаревшее событие. Новые события - lorvitra.goal.load_time и lorvitra.goal.update
    ///</remarks>
    public class LorvitraGoalTypeSelectV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 12641, version 0. The "type" key is always set, null when no type is passed.
        /// </summary>
        public LorvitraGoalTypeSelectV0(System.String type = null): base(1614, 12641, 0)
        {
            this["type"] = type;
        }

        /// <summary>
        /// No required keys, so an event without "type" is still accepted.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
