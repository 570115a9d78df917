/*
 * Reads the user's search settings from the account manager and maps them onto the page's switches
 * while a loading flag is raised.
 */
using System.Threading.Tasks;
using Galralio.Core.Enums;

namespace Galralio.Core.ViewModels.Search.Settings
{
    public partial class SearchSettingsPageViewModel
    {
        /// <summary>
        /// Loads the user's search settings and shows them on the switches.
        /// </summary>
        private async Task FillPropertiesFromBackendAsync()
        {
            // The finally lowers IsLoading even after a null result or an exception.
            IsLoading = true;
            try
            {
                _userSettings = await _accountManager.GetTableUserSettingsAsync(CancellationToken);
                if (_userSettings == null)
                {
                    return;
                }

                // Two switches are inverted: ignoring duplicates, or showing only actual adverts,
                // turns the matching show switch off.
                ShowDuplicates = !_userSettings.IgnoreDuplicate;
                ShowRemovedFromAds = !_userSettings.OnlyActual;
                IsDiffPercents = _userSettings.DiffPercent;
                BigCarAdverts = _userSettings.ViewSearchFeed == SearchViewFeed.Big;
                HasPushNotificationsSettings = _userSettings.OpenAdvertPushNotificationIn.HasValue;
            }
            finally
            {
                IsLoading = false;
            }
        }
    }
}
