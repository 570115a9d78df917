/*
 * Opens the support chat in the shared web view page. Both Prepare overloads throw away the
 * parameter they receive and pass a fixed chat parameter to the base. That parameter sends the
 * installation id as a cookie and opens links leading away from the chat page in the external
 * launcher.
 */
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.HttpClient;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Settings;

namespace Galralio.Core.ViewModels.Support;

public class SupportPageVm : WebViewPageVm
{
    private readonly ISettingsService _settingsService;

    public SupportPageVm(ISettingsService settingsService, 
        IHttpClientManager httpClientManager, 
        IDialogsService userDialogs) : base(settingsService, httpClientManager, userDialogs)
    {
        _settingsService = settingsService;
        // Set before Prepare. Later page callbacks can still change it through the base's
        // SetStatusBarStyle handling.
        StatusBarStyle = StatusBarStyle.Auto;
    }
    
    public override void Prepare(UriNavigationParameter param)
    {
        base.Prepare(GetParams());
    }
    
    public override void Prepare(WebViewPageViewModelNavigationParameter parameter)
    {
        base.Prepare(GetParams());
    }
    
    private WebViewPageViewModelNavigationParameter GetParams()
    {
        // Passed as defaultCookies with useCookies set to true, so the base builds its cookie
        // container from this ChatId entry.
        var headers = new Dictionary<string, string>()
        {
            { "ChatId", _settingsService.InstallationId }
        };
        
        // The NotEqual rule applies when the target URL differs from the chat address. Such
        // navigations go to the launcher instead of staying inside the web view.
        var actions = new[]
        {
            new WebViewTargetUrlAction(
                "Mobile/SupportChat#chatraChatExpanded", 
                WebViewTargetUrlCondition.NotEqual,
                WebViewTargetUrlActionType.LauncherOpen,
                default(WebViewNavigationType))
        };
        
        return new WebViewPageViewModelNavigationParameter("Чат поддержки",
            "Mobile/SupportChat#chatraChatExpanded",
            withOsQuery: false, 
            defaultCookies: headers, 
            targetUrlActions: actions, 
            useCookies: true);
    }
}
