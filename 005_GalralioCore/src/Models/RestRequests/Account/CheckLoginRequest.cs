/*
 * Adds a device id, empty by default, and an optional action to the phone-based auth request.
 */
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestRequests.Account
{
	public class CheckLoginRequest : BaseAuthRequest
	{
        public string DeviceId { get; set; } = string.Empty;

        public string? Action { get; set; }

	}
}
