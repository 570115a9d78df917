/*
 * Notification state flags plus badge control. Calling SetBadge with no argument sets the badge to
 * 0.
 */
namespace Galralio.Core.Services.Platform
{
    public interface INotificationsHelper
    {
		bool Enabled { get; }

		bool HasAvailableChannels { get; }

        void SetBadge(int badgeNumber = 0);

        void IncreaseBadge();
        
        void DecreaseBadge();
    }
}
