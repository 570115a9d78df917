/*
 * Event id 8054, version 1, recording an action with advert id, block type, from_page and
 * premoderation.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAutoPageBlockActionV1 : BaseClickstreamEvent
    {
        /// <summary>
        /// Each key is added even when its argument is omitted, holding null; none is required.
        /// </summary>
        public LorvitraAutoPageBlockActionV1(string action = null, long? advertId = null, string blockType = null, string fromPage = null, bool? premoderation = null) : base(1614, 8054, 1)
        {
            this["action"] = action;
            this["advert_id"] = advertId;
            this["block_type"] = blockType;
            this["from_page"] = fromPage;
            this["premoderation"] = premoderation;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
