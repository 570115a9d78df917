using Galralio.Core.Models.Http;

namespace Galralio.Core.Models.Dto.Common
{
    /// <summary>
    /// Dto describing the deal link.
    /// </summary>
    public class AdvertUrlDto
    {
        /// <summary>
        /// Link text/message from the server.
        /// </summary>
        public string Message { get; set; }
        
        /// <summary>
        /// Flag describing if the free tariff limit is applied.
        /// </summary>
        public bool IsFreeTariffClickLimit { get; set; }

        /// <summary>
        /// Type of the advert error.
        /// </summary>
        public ErrorTypes? ErrorType { get; set; }
        
        /// <summary>
        /// Url.
        /// </summary>
        public string Url { get; set; }
    }
}
