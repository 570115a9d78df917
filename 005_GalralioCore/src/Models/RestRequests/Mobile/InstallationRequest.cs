/*
 * Registers an app installation with optional installation, device, AdjustId and advertising
 * identifiers.
 */
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestRequests.Mobile
{
	public class InstallationRequest
	{
		public string? InstallationId { get; set; }

		public string? DeviceId { get; set; }
		public string? AdjustId { get; set; }
		public string? AdvertisingId { get; set; }
	}
}
