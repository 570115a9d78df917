namespace Galralio.Core.Models.RestRequests.Search
{
    /// <summary>
    /// Request carrying only the integer id of the filter to delete.
    /// </summary>
    public class DeleteFilterRequest : BaseRequest<int>
    {
    }
}
