/*
 * Event id 8050, version 1, with nullable advert id, from_page and premoderation written as keys
 * whether set or not; validation always passes.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAutoPagePhotoOpenV1 : BaseClickstreamEvent
    {
        public LorvitraAutoPagePhotoOpenV1(long? advertId = null, string fromPage = null, bool? premoderation = null) : base(1614, 8050, 1)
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
