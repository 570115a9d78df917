using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestRequests
{
    /// <summary>
    /// Carries an optional tariff group for an upsale, which may be null.
    /// </summary>
    public class UpSaleRequest
    {
        public TariffGroupEnum? UpsaleGroup { get; set; }
    }
}
