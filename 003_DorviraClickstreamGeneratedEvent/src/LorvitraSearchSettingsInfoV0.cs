using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик по "info" на выпадающей меню "Действия"
    ///</summary>
    public class LorvitraSearchSettingsInfoV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 8298, version 0. It has no parameters.
        /// </summary>
        public LorvitraSearchSettingsInfoV0(): base(1614, 8298, 0)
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
