using System;

using Dorvira.Clickstream.Generated;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Показ страницы сторис
    ///</summary>
    public class LorvitraStoriesPageViewV3 : BaseClickstreamEvent
    {
        /// <summary>
        /// Event 14107, version 3; story_id, slice_id, page all optional. This event did not come with the generated events
        /// (part 003); its id is numbered here after theirs.
        /// </summary>
        public LorvitraStoriesPageViewV3(System.Int64? storyId = null, System.Int64? sliceId = null, System.String page = null): base(1614, 14107, 3)
        {
            this["story_id"] = storyId;
            this["slice_id"] = sliceId;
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
