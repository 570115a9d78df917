/*
 * Event id 8768, version 0, carrying only base fields and requiring no keys.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraCarCheckCarNumberV0 : BaseClickstreamEvent
    {
        public LorvitraCarCheckCarNumberV0() : base(1614, 8768, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
