using System;

using Dorvira.Clickstream.Generated;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Действие с подсказкой
    ///</summary>
    public class LorvitraTooltipActionV0 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 14123, version 0; type, index, page all optional. This event did not come with the generated events
        /// (part 003); its id is numbered here after theirs.
        /// </summary>
        public LorvitraTooltipActionV0(System.String type = null, System.Int64? index = null, System.String page = null): base(1614, 14123, 0)
        {
            this["type"] = type;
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
