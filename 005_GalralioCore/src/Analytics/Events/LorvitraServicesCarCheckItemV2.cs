using System;

using Dorvira.Clickstream.Generated;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Выбор проверки авто в сервисах
    ///</summary>
    public class LorvitraServicesCarCheckItemV2 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 14104, version 2; type all optional. This event did not come with the generated events
        /// (part 003); its id is numbered here after theirs.
        /// </summary>
        public LorvitraServicesCarCheckItemV2(System.String type = null): base(1614, 14104, 2)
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
