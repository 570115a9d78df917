/*
 * Builds a clickstream event from the base arguments 1614, 7768 and 2 whose single field,
 * "story_id", is mandatory.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Раздел "Возможности сервиса"
    ///</summary>
    public class LorvitraMainStoriesV2 : BaseClickstreamEvent
    {
        /// <summary>
        /// storyId is a non-nullable long, so a caller cannot construct this event without a story
        /// number.
        /// </summary>
        public LorvitraMainStoriesV2(System.Int64 storyId): base(1614, 7768, 2)
        {
            this["story_id"] = storyId;
        }

        protected override System.String[] GetRequiredKeys()
        {
            // Names the same key the constructor writes.
            return new System.String[]{
                "story_id"
            };
        }
    }
}
