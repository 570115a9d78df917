/*
 * Holds a subscription's name and description, both optional.
 */
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.Dto.Subscription
{
    public class SubscriptionDto
    {
        public string? Name { get; set; }

        public string? Description { get; set; }
    }
}
