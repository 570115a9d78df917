/*
 * Result of a call request: a success flag, an optional message, a phone number and a call id.
 */
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.Dto.Search
{
	public class AdvertUserCallModel
	{
		public bool Success { get; set; }
		public string? Message { get; set; }
		public string? Phone { get; set; }
		public int? AdvertUserCallId { get; set; }
	}
}
