using System;

using Dorvira.Clickstream.Generated;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Открытие чата поддержки
    ///</summary>
    public class LorvitraSupportChatV1 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 14108, version 1; source all optional. This event did not come with the generated events
        /// (part 003); its id is numbered here after theirs.
        /// </summary>
        public LorvitraSupportChatV1(System.String source = null): base(1614, 14108, 1)
        {
            this["source"] = source;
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
