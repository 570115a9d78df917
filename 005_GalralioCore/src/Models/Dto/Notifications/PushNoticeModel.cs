/*
 * Holds the notification-list models. PushNoticeDto is one notice with an optional action button
 * and image. PushNoticeTotalDto wraps a set of notices with total and unread counts.
 * PushSettingRequest switches one PushSetting on or off.
 */
using System;
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Popup;

namespace Galralio.Core.Models.Dto.Notifications
{
    public class PushNoticeDto
    {
        public Guid Id { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public ActionButtonDto Button { get; set; }
        public string ImageUrl { get; set; }
        public PushEvent Event { get; set; }
        public DateTime Time { get; set; }
        public bool IsRead { get; set; }
        public string ClickstreamType { get; set; }
    }

    public class PushNoticeTotalDto
    {
        public int TotalCount { get; set; }
        
        public int TotalUnRead { get; set; }
        
        public PushNoticeDto[] Items { get; set; }
    }

    public class PushSettingRequest
    {
        public PushSetting Setting { get; set; }
        /// <summary>
        /// The state requested for Setting: true turns it on and false turns it off.
        /// </summary>
        public bool On { get; set; }
    }
}
