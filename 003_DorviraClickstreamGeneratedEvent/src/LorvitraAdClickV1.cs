/*
 * Ad-click event with source id 1614, event id 8813 and version 1, carrying an optional advert id
 * and type.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAdClickV1 : BaseClickstreamEvent
    {
        public LorvitraAdClickV1(long? advertId = null, string type = null) : base(1614, 8813, 1)
        {
            this["advert_id"] = advertId;
            this["type"] = type;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
