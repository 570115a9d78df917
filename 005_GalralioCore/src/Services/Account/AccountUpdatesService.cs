/*
 * Pulls the account's update payload from the account manager and hands it to local stores. In-app
 * communications go to their own service, and widgets are saved to settings with their images
 * preloaded into the platform cache. UpdateDataAsync runs these steps in that order. A failed
 * fetch or a throwing communications save propagates to the caller, while widget errors are only
 * logged.
 */
using System;
using System.Linq;
using Galralio.Core.Common.Logger;
using Galralio.Core.Managers.Account;
using Galralio.Core.Models.RestResponses.Widgets;
using Galralio.Core.Services.InAppCommunications;
using Galralio.Core.Services.Platform;
using Galralio.Core.Services.Settings;
using Serilog;
using System.Threading.Tasks;

namespace Galralio.Core.Services.Account
{
    public class AccountUpdatesService : IAccountUpdatesService
    {
        private readonly IAccountManager _accountManager;
        private readonly IPlatformImageCache _imageCache;
        private readonly ILogger _logger;
        private readonly ISettingsService _settingsService;
        private readonly IInAppCommunicationsService _inAppCommunicationsService;

        public AccountUpdatesService(
            IAccountManager accountManager, 
            ISettingsService settingsService,
            IPlatformImageCache imageCache, 
            IInAppCommunicationsService inAppCommunicationsService)
        {
            _accountManager = accountManager;
            _settingsService = settingsService;
            _imageCache = imageCache;
            _inAppCommunicationsService = inAppCommunicationsService;
            
            _logger = this.Logger();
        }
        
        public async Task UpdateDataAsync()
        {
            var data = await GetDataAsync();
            
            // A null payload passes null here, and the communications service has to handle it.
            _inAppCommunicationsService.Save(data?.InAppCommunications);
            SaveWidgets(data?.Widgets);
        }

        private Task<Models.RestResponses.Account.UpdateModelResponse> GetDataAsync() => 
            _accountManager.GetUpdatesAsync();
        
        private void SaveWidgets(WidgetModel[] widgets)
        {
            try
            {
                // Null widgets leave the previously stored WidgetsData unchanged.
                if (widgets == null) return;
                
                _settingsService.WidgetsData = widgets;
                // Preheating runs after the widgets are stored, so a failure here is logged but
                // the widgets stay saved.
                _imageCache.Preheating(widgets.Select(a => a.ImageUrl));
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }
    }
}
