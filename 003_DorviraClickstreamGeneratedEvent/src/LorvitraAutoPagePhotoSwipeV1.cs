/*
 * Event id 8051, version 1, with optional advert id, from_page, premoderation and a long
 * swipe_direction; every key is written, null when omitted, and none is required.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAutoPagePhotoSwipeV1 : BaseClickstreamEvent
    {
        public LorvitraAutoPagePhotoSwipeV1(long? advertId = null, string fromPage = null, bool? premoderation = null, long? swipeDirection = null) : base(1614, 8051, 1)
        {
            this["advert_id"] = advertId;
            this["from_page"] = fromPage;
            this["premoderation"] = premoderation;
            this["swipe_direction"] = swipeDirection;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
