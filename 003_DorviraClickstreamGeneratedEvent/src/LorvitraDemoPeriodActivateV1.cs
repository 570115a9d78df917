/*
 * Event id 8293, version 1, carrying an optional from_page that defaults to null; the required-key
 * list is empty.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraDemoPeriodActivateV1 : BaseClickstreamEvent
    {
        public LorvitraDemoPeriodActivateV1(string fromPage = null) : base(1614, 8293, 1)
        {
            this["from_page"] = fromPage;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
