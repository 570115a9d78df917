using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Отчёт найден по ссылке из недавних [DEPRECATED]
    ///</summary>
    public class LorvitraLinkCheckFindV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 8778, version 0. It has no parameters, and 8779 is the matching from-history
        /// event.
        /// </summary>
        public LorvitraLinkCheckFindV0(): base(1614, 8778, 0)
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
