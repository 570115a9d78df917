/*
 * Sale details for one car: date with offset, price, and buyer name and phone, each optional.
 */
using System;

namespace Galralio.Core.Models.RestResponses.Garage
{
    public sealed class GarageCarUpdateSaleDataDto
    {
        public int Id { get; set; }
        public DateTimeOffset? SaleDate { get; set; }
        public int? SalePrice { get; set; }
        public string BuyerName { get; set; }
        public string BuyerPhone { get; set; }
    }
}
