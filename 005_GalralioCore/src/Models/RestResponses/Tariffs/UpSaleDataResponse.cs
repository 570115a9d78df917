/*
 * Upsale data with an optional price, a CanUpsale flag, a tariff id, a NewTariffModel array and a
 * hint.
 */
using Galralio.Core.Enums;
using Galralio.Core.Models.RestResponses.Account;

namespace Galralio.Core.Models.RestResponses.Tariffs
{
    public class UpSaleDataResponse
    {
        public int? Price { get; set; }

        public bool CanUpsale { get; set; }

        public int TariffId { get; set; }

        public NewTariffModel[] Tariffs { get; set; }

        public string Hint { get; set; }
    }
}
