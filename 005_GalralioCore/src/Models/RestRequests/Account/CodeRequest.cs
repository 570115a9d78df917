/*
 * Auth request that carries a code, a ConfirmVia value, an action, a test flag and extra data, all
 * settable after construction.
 */
using System;
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestRequests.Account
{
	public class CodeRequest : BaseAuthRequest
	{
        public string? Code { get; set; }
        public string? ConfirmVia { get; set; }
        public string? Action { get; set; }
        public bool IsTest { get; set; }
        public string? Data { get; set; }
	}
}
