namespace Galralio.Core.Models.RestRequests.Search
{
    /// <summary>
    /// Paging window: Skip items to pass over, Take items to return.
    /// </summary>
    public class GetHiddenAdvertsRequest
    {
        public long Skip { get; set; }
        public int Take { get; set; }
    }
}
