using System;

using Dorvira.Clickstream.Generated;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Показ подсказки
    ///</summary>
    public class LorvitraTooltipShowV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 14124, version 0; index, page all optional. This event did not come with the generated events
        /// (part 003); its id is numbered here after theirs.
        /// </summary>
        public LorvitraTooltipShowV0(System.Int64? index = null, System.String page = null): base(1614, 14124, 0)
        {
            this["index"] = index;
            this["page"] = page;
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
