/*
 * Paged request for channel messages with optional ordering and filter. WithCount is a plain flag
 * that is false by default.
 */
using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestRequests.Notification
{
 public class ChannelMessagesRequest
 {
	public int Take { get; set; }

	public int Skip { get; set; }

	public OrderModel[]? Order { get; set; }

	public bool WithCount { get; set; }

	public MessageFilter? Filter { get; set; }
 }
}
