/*
 * Immutable request that pairs a number with a force flag, both fixed at construction.
 */
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestRequests.Check
{
	public class CheckCarHistoryRequest
	{
		public CheckCarHistoryRequest(string number, bool force)
		{
			Number = number;
			Force = force;
		}
		public string Number { get; }
		public bool Force { get; }
    }
}
