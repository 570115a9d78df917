/*
 * Event id 8048, version 1; unlike the add event, advert id here is nullable and optional, and no
 * key is required.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAutoPageFavRemoveV1 : BaseClickstreamEvent
    {
        public LorvitraAutoPageFavRemoveV1(long? advertId = null, string fromPage = null, bool? premoderation = null) : base(1614, 8048, 1)
        {
            this["advert_id"] = advertId;
            this["from_page"] = fromPage;
            this["premoderation"] = premoderation;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
