using System;

using Dorvira.Clickstream.Generated;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Открытие выбора сортировки
    ///</summary>
    public class LorvitraSearchSortV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 14101, version 0; no fields. This event did not come with the generated events
        /// (part 003); its id is numbered here after theirs.
        /// </summary>
        public LorvitraSearchSortV0(): base(1614, 14101, 0)
        {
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
