using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Отчёт найден по телефону из недавних [DEPRECATED]
    ///</summary>
    public class LorvitraPhoneCheckFindV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 8776, version 0. It has no parameters, and 8777 is the matching from-history
        /// event.
        /// </summary>
        public LorvitraPhoneCheckFindV0(): base(1614, 8776, 0)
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
