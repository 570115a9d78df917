/*
 * Carries the push token to unregister, which may be null.
 */
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestRequests.Notification
{
	public class UnregisterTokenRequest
	{
		public string? Token { get; set; }
	}
}
