using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestRequests.Search
{
    /// <summary>
    /// Carries an optional feed view choice, which may be null.
    /// </summary>
    public class ViewFeedRequest
    {
        public SearchViewFeed? ViewFeed { get; set; }
    }
}
