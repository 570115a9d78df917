/*
 * Sealed auth request holding a code, an action and two password entries. Nothing here checks that
 * Pass1 and Pass2 match.
 */
using System;
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestRequests.Account
{
	public sealed class CommitPasswordRequest : BaseAuthRequest
	{
        public string? Code { get; set; }
        public string? Action { get; set; }
        public string? Pass1 { get; set; }
        public string? Pass2 { get; set; }
	}
}
