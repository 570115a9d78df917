/*
 * Status returned to the client on update: auth loss, shop or version changes, the notification
 * count and items, in-app messages and widgets. In-app messages are read and written under the
 * JSON name Stories.
 */
using System.Text.Json.Serialization;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.Models.RestResponses.Widgets;

namespace Galralio.Core.Models.RestResponses.Account
{
    public class UpdateModelResponse
    {
        public bool NotAuth { get; set; }

        public bool ShopChanged { get; set; }

        public bool VersionChanged { get; set; }

        public int NotificationsCount { get; set; }

        public object[] Notifications { get; set; }

        /// <summary>In app сообщения</summary>
        [JsonPropertyName("Stories")]
        public InAppCommunicationModel[] InAppCommunications { get; set; }

        public WidgetModel[] Widgets { get; set; }
    }
}
