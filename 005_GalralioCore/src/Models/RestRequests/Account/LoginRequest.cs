/*
 * Phone-based login payload with a password, a date, extra data and a hash. Date is
 * DateTime.MinValue until it is set.
 */
using System;
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestRequests.Account
{
	public class LoginRequest : BaseAuthRequest
	{
		public string? Password { get; set; }
        public DateTime Date { get; set; }
        public string? Data { get; set; }
        public string? Hash { get; set; }


	}
}
