/*
 * Turns a navigation parameter into the state a web view page binds to: title, resolved URL,
 * cookies, navbar visibility, target-URL rules and a script callback. Prepare must run before the
 * view reads these values, and subclasses override it to supply fixed parameters. Messages the
 * page script sends reach Update, which can close the page or change its title, colours and status
 * bar style at runtime.
 */
using System.Drawing;
using System.Net;
using System.Reactive.Linq;
using Galralio.Core.Common;
using Galralio.Core.Common.Helpers;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.HttpClient;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Support;

public partial class WebViewPageVm : BasePageViewModel<WebViewPageViewModelNavigationParameter>, IWebViewPageVm
{
    private readonly IHttpClientManager _httpClientManager;
    private readonly ISettingsService _settingsService;
    private readonly IDialogsService _userDialogs;
    
    [Reactive] public string Title { get; set; }

    [Reactive] public StatusBarStyle StatusBarStyle { get; set; }

    [Reactive] public Color NavbarTextColor { get; set; }

    [Reactive] public Color NavbarColor { get; set; }

    [Reactive] public Color BackgroundColor { get; set; }
    
    public string BaseHost { get; private set; }

    public CookieContainer Cookies { get; private set; }
    
    public bool SupportMultipleWindows { get; private set; }
    
    public bool CenterTitle { get; private set; }

    public Action<string> WebviewCallbackAction { get; private set; }

    public bool IsRelative { get; set; }

    public string Url { get; private set; }

    public bool? IsNavbarVisible { get; private set; }
    
    [Reactive]
    public bool EnableNativeBackBehavior { get; private set; }
    
    public WebViewTargetUrlAction[] TargetUrlActions { get; private set; }

    public override void Prepare(WebViewPageViewModelNavigationParameter parameter)
    {
        Title = parameter.Title;
        CenterTitle = parameter.CenterTitle;
        IsRelative = parameter.IsRelativeUrl;
        BaseHost = _settingsService.BaseHost;
        SupportMultipleWindows = parameter.SupportMultipleWindows;
        // Both strings are lowercased, so the auction host matches in any case. A null URL gives
        // false.
        EnableNativeBackBehavior = parameter.Url?.ToLowerInvariant().Contains(SettingsService.AuctionBaseHost.ToLowerInvariant()) ?? false;
        
        // Without UseCookies, Cookies is left untouched: null on a first Prepare.
        if (parameter.UseCookies)
        {
            Cookies = WebViewHelper.GetCookies(_httpClientManager, _settingsService, parameter.DefaultCookies);
        }
        
        Url = WebViewHelper.GetUrl(_settingsService, parameter.Url, parameter.IsRelativeUrl, parameter.WithOsQuery);

        TargetUrlActions = parameter.TargetUrlActions;
        // Checked on the resolved Url rather than the raw parameter, so relative paths are judged
        // after resolution.
        var isPWA = WebViewHelper.IsPWA(_settingsService, Url);

        // PWA pages hide the native navbar.
        IsNavbarVisible = !isPWA;

        var callbackAction = parameter.CallbackAction;
        // Relative, PWA or explicit-callback pages get the default handler, with Update and the
        // caller's callback passed to it. If none of the three holds, parameter.CallbackAction is
        // null, so callbackAction stays null and WebviewCallbackAction is not set.
        if (IsRelative || isPWA || parameter.CallbackAction != null)
        {
            callbackAction = WebViewHelper.GetDefaultCallbackAction(_userDialogs,
                SendDemoAccessEvent,
                Update,
                callbackAction);
        }

        if (callbackAction != null)
        {
            // Only the wrapped form, which receives the logger, is exposed to the view.
            WebviewCallbackAction = WebViewHelper.WrapCallbackAction(logger, callbackAction);
        }
    }

    private void Update(WebViewCallbackData data)
    {
        // Close does not return. It falls through to the value check, and since no switch case is
        // Close, nothing else happens.
        if (data.Type == "Close")
        {
            CloseCommand.InvokeCommand();
        }
        // Each style change below needs a non-blank value. For example, SetTitle with an empty
        // value is ignored.
        if (string.IsNullOrWhiteSpace(data.Value))
        {
            return;
        }

        switch (data.Type)
        {
            case "SetTitle":
                Title = data.Value;
                break;
            
            case "SetNavbarColor":
                NavbarColor = CoreColors.FromHex(data.Value);
                break;
            
            case "SetBackgroundColor":
                BackgroundColor = CoreColors.FromHex(data.Value);
                break;
            
            case "SetNavbarTextColor":
                NavbarTextColor = CoreColors.FromHex(data.Value);
                break;
            
            case "SetStatusBarStyle":
                // The comparison ignores case, so "dark" or "DARK" gives Dark and any other value
                // gives Light. Auto is never set here.
                StatusBarStyle = data.Value.Equals(StatusBarStyle.Dark.ToString(), StringComparison.InvariantCultureIgnoreCase)
                    ? StatusBarStyle.Dark
                    : StatusBarStyle.Light;
            
                break;
        }
    }
}
