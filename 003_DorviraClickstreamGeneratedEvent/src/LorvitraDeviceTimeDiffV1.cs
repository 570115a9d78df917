/*
 * Event id 10006, version 1, storing an optional long under timestamp, separate from the base dtm
 * key; nothing is required.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraDeviceTimeDiffV1 : BaseClickstreamEvent
    {
        public LorvitraDeviceTimeDiffV1(long? timestamp = null) : base(1614, 10006, 1)
        {
            this["timestamp"] = timestamp;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
