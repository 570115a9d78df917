/*
 * Builds a clickstream event from the base arguments 1614, 8292 and 1 in which both fields,
 * "action" and "story_id", are listed as required.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Действия с прогресс-баром онбординга
    ///</summary>
    public class LorvitraOnboardingBarV1 : BaseClickstreamEvent
    {
        /// <summary>
        /// Neither parameter has a default; storyId is a non-nullable long, while action is a
        /// string reference.
        /// </summary>
        public LorvitraOnboardingBarV1(System.String action, System.Int64 storyId): base(1614, 8292, 1)
        {
            this["action"] = action;
            this["story_id"] = storyId;
        }

        /// <summary>
        /// Lists both keys the constructor writes.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
                "action",
                "story_id"
            };
        }
    }
}
