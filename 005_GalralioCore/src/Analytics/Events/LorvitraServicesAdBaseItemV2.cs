using System;

using Dorvira.Clickstream.Generated;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Выбор проверки объявления в сервисах
    ///</summary>
    public class LorvitraServicesAdBaseItemV2 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 14102, version 2; type all optional. This event did not come with the generated events
        /// (part 003); its id is numbered here after theirs.
        /// </summary>
        public LorvitraServicesAdBaseItemV2(System.String type = null): base(1614, 14102, 2)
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
