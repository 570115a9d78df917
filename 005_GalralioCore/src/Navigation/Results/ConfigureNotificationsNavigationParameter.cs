/*
 * Immutable set of three flags stating whether push, email and Telegram notifications are enabled.
 */
namespace Galralio.Core.Navigation.Results
{
    /// <summary>
    /// Implements neither INavigationResult nor INavigationParameter, so it cannot be passed where
    /// either interface is required.
    /// </summary>
    public class ConfigureNotificationsNavigationParameter
    {
        public ConfigureNotificationsNavigationParameter(bool isPushNotificationsEnabled, bool isEmailNotificationsEnabled, bool isTelegramNotificationsEnabled)
        {
            IsPushNotificationsEnabled = isPushNotificationsEnabled;
            IsEmailNotificationsEnabled = isEmailNotificationsEnabled;
            IsTelegramNotificationsEnabled = isTelegramNotificationsEnabled;
        }

        public bool IsPushNotificationsEnabled { get; }
        public bool IsEmailNotificationsEnabled { get; }
        public bool IsTelegramNotificationsEnabled { get; }
    }
}
