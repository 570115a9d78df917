/*
 * Auth request for committing a phone verification with a code, token, ConfirmVia value, action
 * and service phone. Those five default to empty strings rather than null, while Data stays
 * optional and null.
 */
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestRequests.Account
{
	public class CommitVerificationPhoneRequest : BaseAuthRequest
	{
		public string Code { get; set; } = string.Empty;
		public string Token { get; set; } = string.Empty;
		public string ConfirmVia { get; set; } = string.Empty;
		public string Action { get; set; } = string.Empty;
		public string ServicePhone { get; set; } = string.Empty;
        public string? Data { get; set; }
	}
}
