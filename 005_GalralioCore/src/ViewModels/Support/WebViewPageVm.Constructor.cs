/*
 * Keeps the settings service, the HTTP client manager and the dialogs service it is given in the
 * class's fields for the page's other members.
 */
using Galralio.Core.Managers.HttpClient;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Settings;

namespace Galralio.Core.ViewModels.Support;

public partial class WebViewPageVm
{
    public WebViewPageVm(ISettingsService settingsService, IHttpClientManager httpClientManager, IDialogsService userDialogs)
    {
        _settingsService = settingsService;
        _httpClientManager = httpClientManager;
        _userDialogs = userDialogs;
    }
}
