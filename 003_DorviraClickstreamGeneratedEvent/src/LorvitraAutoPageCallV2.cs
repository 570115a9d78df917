/*
 * Event id 8060, version 2, carrying advert id, from_page, pagetype, premoderation and type.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAutoPageCallV2 : BaseClickstreamEvent
    {
        /// <summary>
        /// All five keys are written, null for omitted arguments; with none required, Validate
        /// always returns true.
        /// </summary>
        public LorvitraAutoPageCallV2(long? advertId = null, string fromPage = null, string pagetype = null, bool? premoderation = null, string type = null) : base(1614, 8060, 2)
        {
            this["advert_id"] = advertId;
            this["from_page"] = fromPage;
            this["pagetype"] = pagetype;
            this["premoderation"] = premoderation;
            this["type"] = type;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
