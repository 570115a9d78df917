/*
 * Base class for phone-based auth requests. Each read of Security builds a new EasySecurity from
 * the current Phone.
 */
using System.Text.Json.Serialization;
using Galralio.Core.Common.Cryptography;

namespace Galralio.Core.Models.RestRequests.Account
{
	public abstract class BaseAuthRequest
	{

		public string Phone { get; set; } = string.Empty;

		public EasySecurity Security => EasySecurity.Create(Phone);
	}
}
