/*
 * Message filter for one push channel. WithTotalUnRead defaults to true, and UnRead is optional.
 */
using System.Text.Json.Serialization;
using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestRequests.Notification
{
	public class MessageFilter
	{
		public bool WithTotalUnRead { get; set; } = true;
		public PushChannel ChannelId { get; set; }

		public bool? UnRead { get; set; }
	}
}
