/*
 * Event id 12851, version 0; ctotalprice and price are nullable decimals, stored with flag_status
 * and from_page, each null when omitted, and none is required.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraFilterRecPriceV0 : BaseClickstreamEvent
    {
        public LorvitraFilterRecPriceV0(decimal? ctotalprice = null, bool? flagStatus = null, string fromPage = null, decimal? price = null) : base(1614, 12851, 0)
        {
            this["ctotalprice"] = ctotalprice;
            this["flag_status"] = flagStatus;
            this["from_page"] = fromPage;
            this["price"] = price;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
