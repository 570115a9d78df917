/*
 * Holds notification settings: an id, an integer sound type, three on/off flags, and two
 * collections of type names.
 */
using System.Collections.Generic;

namespace Galralio.Core.Models
{
	public class NotificationSettingsModel
	{
		public int Id { get; set; }
		public int SoundType { get; set; }
		public bool NotificationsEnabled { get; set; }
		public bool NotifyTelegram { get; set; }
		public bool NotifyEmail { get; set; }

		public string[] Types { get; set; }

		public List<string> AppPushTypes { get; set; }
	}
}
