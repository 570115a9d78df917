// Stand-in for Com.Adjust.Sdk.AdjustEvent: an event to track, named by its token.
namespace Com.Adjust.Sdk
{
	public class AdjustEvent
	{
		public AdjustEvent(string eventToken)
		{
			EventToken = eventToken;
		}

		public string EventToken { get; }
	}
}
