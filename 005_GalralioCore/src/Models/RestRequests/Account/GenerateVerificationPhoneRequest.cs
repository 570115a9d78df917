/*
 * Auth request giving the ConfirmVia value and action, both empty strings by default.
 */
namespace Galralio.Core.Models.RestRequests.Account
{
	public class GenerateVerificationPhoneRequest : BaseAuthRequest
	{
		public string ConfirmVia { get; set; } = string.Empty;
		public string Action { get; set; } = string.Empty;
	}
}
