/*
 * Event id 10965, version 0, with optional advert id, a nullable bool under lorvitra_check_switch
 * and a type; all keys are written and none is required.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraFeedPageFavActionV0 : BaseClickstreamEvent
    {
        public LorvitraFeedPageFavActionV0(long? advertId = null, bool? lorvitraCheckSwitch = null, string type = null) : base(1614, 10965, 0)
        {
            this["advert_id"] = advertId;
            this["lorvitra_check_switch"] = lorvitraCheckSwitch;
            this["type"] = type;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
