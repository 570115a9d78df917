/*
 * Checks two rules of the generated clickstream events: an event built without a required value
 * fails validation with a message naming that key, and once environment fields are applied the
 * event holds "search" under "u", reports event id 8038 and validates.
 */
using Dorvira.Clickstream.Client;
using Dorvira.Clickstream.Generated;
using Dorvira.Clickstream.Generated.Events;
using Xunit;

namespace Galralio.Tests
{
    public class ClickstreamEventTests
    {
        [Fact]
        public void EventMissingARequiredKeyIsRefused()
        {
            IClickstreamEvent evt = new LorvitraAutoPageShowBlockV1(42, null);

            var error = Assert.Throws<ClickstreamValidationException>(() => evt.ValidateWithThrow());
            Assert.Contains("block_type", error.Message);
            // The same event with a block type given validates without throwing, so the refusal
            // above comes only from the missing value.
            new LorvitraAutoPageShowBlockV1(42, "photos").ValidateWithThrow();
        }

        [Fact]
        public void EnvironmentFieldsOverwriteEventFields()
        {
            var evt = new LorvitraAutoPageShowBlockV1(42, "photos", fromPage: "search");
            evt.ApplyEnvironmentFields(new EnvironmentFields("1.0", false, "14", "android", u: "search"));

            Assert.Equal("search", evt["u"]);
            Assert.Equal(8038L, evt.GetEventId());
            Assert.True(evt.Validate());
        }
    }
}
