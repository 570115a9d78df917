/*
 * Carries only base fields, with event id 10176 and version 0; nothing is required.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraFavoritesTryMyAutoV0 : BaseClickstreamEvent
    {
        public LorvitraFavoritesTryMyAutoV0() : base(1614, 10176, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
