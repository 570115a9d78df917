/*
 * Event id 8291, version 1; the from_page key is always present, possibly null, and validation
 * never fails.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraDemoPeriodOpenV1 : BaseClickstreamEvent
    {
        public LorvitraDemoPeriodOpenV1(string fromPage = null) : base(1614, 8291, 1)
        {
            this["from_page"] = fromPage;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
