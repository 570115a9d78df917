using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Выбрали ссылку из выпадающего списка и начали проверку [DEPRECATED]
    ///</summary>
    public class LorvitraLinkCheckFromHistoryV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 8779, version 0. It has no parameters.
        /// </summary>
        public LorvitraLinkCheckFromHistoryV0(): base(1614, 8779, 0)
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
