/*
 * Wraps a single boolean value, set in the constructor, for a request.
 */
namespace Galralio.Core.Models.RestRequests.Account
{
	public class BooleanRequest
	{
		public BooleanRequest(bool value)
		{
			BoolValue = value;
        }
        public bool BoolValue { get; set; }
	}
}
