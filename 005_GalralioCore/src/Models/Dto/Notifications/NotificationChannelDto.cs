/*
 * Summarizes one push channel for display: its title and description, a badge count, the last
 * notification's date and message, and an analytics key.
 */
using System;
using Galralio.Core.Enums;

namespace Galralio.Core.Models.Dto.Notifications
{
    public class NotificationChannelDto
    {
        public PushChannel Channel { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int Badge { get; set; }
        public DateTime? LastNotificationDate { get; set; }
        public string LastNotificationMessage { get; set; }
        public string AnalyticKey { get; set; }
    }
}
