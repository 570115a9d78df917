using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Выбрали телефон из выпадающего списка и начали проверку. [DEPRECATED]
    ///</summary>
    public class LorvitraPhoneCheckFromHistoryV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 8777, version 0. It has no parameters.
        /// </summary>
        public LorvitraPhoneCheckFromHistoryV0(): base(1614, 8777, 0)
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
