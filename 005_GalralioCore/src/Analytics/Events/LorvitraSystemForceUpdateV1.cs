using System;

using Dorvira.Clickstream.Generated;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Принудительное обновление приложения
    ///</summary>
    public class LorvitraSystemForceUpdateV1 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 14109, version 1; is_force, info all optional. This event did not come with the generated events
        /// (part 003); its id is numbered here after theirs.
        /// </summary>
        public LorvitraSystemForceUpdateV1(System.Boolean? isForce = null, System.String info = null): base(1614, 14109, 1)
        {
            this["is_force"] = isForce;
            this["info"] = info;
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
