/*
 * Event id 12849, version 0, with optional flag_status, from_page and location_id;
 * ApplyEnvironmentFields writes the same location_id key and so overwrites this value.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraFilterRecRegionV0 : BaseClickstreamEvent
    {
        public LorvitraFilterRecRegionV0(bool? flagStatus = null, string fromPage = null, long? locationId = null) : base(1614, 12849, 0)
        {
            this["flag_status"] = flagStatus;
            this["from_page"] = fromPage;
            this["location_id"] = locationId;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
