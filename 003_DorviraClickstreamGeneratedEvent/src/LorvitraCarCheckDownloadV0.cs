/*
 * Event id 8774, version 0, with no extra fields and an empty required-key list.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraCarCheckDownloadV0 : BaseClickstreamEvent
    {
        public LorvitraCarCheckDownloadV0() : base(1614, 8774, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
