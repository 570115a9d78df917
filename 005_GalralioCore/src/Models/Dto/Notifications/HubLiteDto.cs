/*
 * Carries only a badge count for the notification hub.
 */
namespace Galralio.Core.Models.Dto.Notifications
{
    public class HubLiteDto
    {
        public int Badge { get; set; }
    }
}
