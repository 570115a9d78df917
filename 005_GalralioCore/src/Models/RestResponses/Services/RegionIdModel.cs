/*
 * Region id with an optional price; RegionId reads 0 when absent.
 */
namespace Galralio.Core.Models.RestResponses.Services
{
    public class RegionIdModel
    {
        public int RegionId { get; set; }

        public int? Price { get; set; }
    }
}
