/*
 * One price range of a given type; either bound may be null.
 */
using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestResponses.Advert
{
    public class ImvPriceRangeResponse
    {
        public ImvPriceTypes Type { get; set; }
        public int? Min { get; set; }
        public int? Max { get; set; }
    }
}
