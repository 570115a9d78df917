/*
 * Registers a push token together with the mobile OS and an optional version string.
 */
using System.Text.Json.Serialization;
using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestRequests.Notification
{
	public class RegisterTokenRequest
	{
		public string? Token { get; set; }

		public MobileOs Os { get; set; }

		public string? Version { get; set; }
	}
}
