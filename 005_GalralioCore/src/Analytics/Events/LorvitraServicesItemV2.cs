using System;

using Dorvira.Clickstream.Generated;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Выбор пункта сервисов
    ///</summary>
    public class LorvitraServicesItemV2 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 14105, version 2; type all optional. This event did not come with the generated events
        /// (part 003); its id is numbered here after theirs.
        /// </summary>
        public LorvitraServicesItemV2(System.String type = null): base(1614, 14105, 2)
        {
            this["type"] = type;
        }

        /// <summary>
        /// No keys are required.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
