namespace Galralio.Core.Models.RestResponses.Search
{
    // Response from api for loading hidden adverts
    public class GetHiddenAdvertsResponse
    {
        /// <summary>
        /// TotalCount may exceed Items.Length when the results are paged.
        /// </summary>
        public int TotalCount { get; set; }

        public CarModel[] Items { get; set; }
    }
}
