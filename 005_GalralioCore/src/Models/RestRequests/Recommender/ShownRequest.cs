namespace Galralio.Core.Models.RestRequests.Recommender
{
    /// <summary>
    /// Lists the integer ids reported as shown in one request.
    /// </summary>
    public class ShownRequest
    {
        public int[] Ids { get; set; }
    }
}
