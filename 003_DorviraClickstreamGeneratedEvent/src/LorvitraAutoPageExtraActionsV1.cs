/*
 * Event id 8049, version 1, with optional advert id, from_page and premoderation and no required
 * keys.
 */
using System.ComponentModel;

namespace Dorvira.Clickstream.Generated.Events
{
    /// <summary>
    /// Hides this type from IDE code completion; the class itself still compiles and can be used.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class LorvitraAutoPageExtraActionsV1 : BaseClickstreamEvent
    {
        public LorvitraAutoPageExtraActionsV1(long? advertId = null, string fromPage = null, bool? premoderation = null) : base(1614, 8049, 1)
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
