using System;

using Dorvira.Clickstream.Generated;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Выбор дополнительного сервиса
    ///</summary>
    public class LorvitraServicesAdditionalServicesItemV1 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 14103, version 1; type all optional. This event did not come with the generated events
        /// (part 003); its id is numbered here after theirs.
        /// </summary>
        public LorvitraServicesAdditionalServicesItemV1(System.String type = null): base(1614, 14103, 1)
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
