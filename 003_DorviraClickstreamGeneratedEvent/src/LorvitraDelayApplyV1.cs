/*
 * Event id 9352, version 1, with an optional period_type string that is null when omitted; nothing
 * is required.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraDelayApplyV1 : BaseClickstreamEvent
    {
        public LorvitraDelayApplyV1(string periodType = null) : base(1614, 9352, 1)
        {
            this["period_type"] = periodType;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
