/*
 * A WebView that checks every navigation against the bound view model's TargetUrlActions and
 * carries out whatever those actions return. It handles three kinds of event: navigating, back
 * navigating and navigated. Possible actions are closing the view, showing a not-found page,
 * opening the URL externally, resetting to the initial or previous URL, or hiding the view and
 * handing content off. Two volatile flags connect an external launch to the go-back that follows
 * it. The host calls OnAppearing, TryGoBack and Cleanup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using DebounceMonitoring;
using Galralio.Core;
using Galralio.Core.Common;
using Galralio.Core.Common.Logger;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Common;
using Galralio.Extensions.Forms;
using Galralio.Plugin.PlatformHelper;
using Serilog;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Galralio.Views.Controls;

public class CustomWebView : WebView
{
    /// <summary>
    /// Defaults to true and is bound one-time.
    /// </summary>
    public static readonly BindableProperty SupportMultipleWindowsProperty = BindableObjectExtensions.Create<bool, CustomWebView>(
        nameof(SupportMultipleWindows), null, true, BindingMode.OneTime);

    public static readonly BindableProperty CallbackActionProperty = BindableObjectExtensions.Create<Action<string>, CustomWebView>(
        nameof(SupportMultipleWindows));

    /// <summary>
    /// An optional indicator. It is hidden after the first completed navigation and shown again by
    /// FinishAndSendContent.
    /// </summary>
    public static readonly BindableProperty ActivityIndicatorProperty = BindableObjectExtensions.Create<ActivityIndicator, CustomWebView>(
        nameof(SupportMultipleWindows));

    /// <summary>
    /// Gates TryGoBack; when it is false, the host's back press never moves through the page
    /// history.
    /// </summary>
    public static readonly BindableProperty EnableNativeBackBehaviorProperty = BindableObjectExtensions.Create<bool, CustomWebView>(
        nameof(EnableNativeBackBehavior));

    /// <summary>
    /// Shown in place of a page when a non-URL address meets a NotUrl action, or when an action
    /// asks for the not-found page.
    /// </summary>
    private const string BadPageHtmlContent = "<h2>Страница не найдена!</h2>" +
                                              "<h4>Обратитесь в поддержку на сайте</h4>";

    private const string LoggerTemplate = "NavType: {NavType}; Url {Url}; Action: {Action}";

    private readonly Serilog.ILogger _logger;

    /// <summary>
    /// Set once an external launch starts. While it is set, further launches are ignored, and the
    /// next completed navigation sends the view back instead of evaluating actions. ChangeUrl and
    /// WebViewGoBack clear it.
    /// </summary>
    private volatile bool _goBackIsRequired;
    /// <summary>
    /// Set by WebViewGoBack. The next completed navigation clears it and checks that the view
    /// landed on the view model's Url.
    /// </summary>
    private volatile bool _goBackIsExpected;
    private ISettingsService _settingsService;
    /// <summary>
    /// Ensures the indicator is hidden only once.
    /// </summary>
    private bool _needHideIndicator = true;
    /// <summary>
    /// The URL of the last completed navigation, used by ResetToPreviousUrl. It is updated after
    /// CheckNavigate runs.
    /// </summary>
    private string _previousUrl = string.Empty;

    public CustomWebView()
    {
        _logger = this.Logger();
        Navigating += OnNavigating;
        Navigated += OnNavigated;
    }

    public bool SupportMultipleWindows
    {
        get => (bool)GetValue(SupportMultipleWindowsProperty);
        set => SetValue(SupportMultipleWindowsProperty, value);
    }

    public Action<string> CallbackAction
    {
        get => (Action<string>)GetValue(CallbackActionProperty);
        set => SetValue(CallbackActionProperty, value);
    }

    public ActivityIndicator ActivityIndicator
    {
        get => (ActivityIndicator)GetValue(ActivityIndicatorProperty);
        set => SetValue(ActivityIndicatorProperty, value);
    }

    public bool EnableNativeBackBehavior
    {
        get => (bool)GetValue(EnableNativeBackBehaviorProperty);
        set => SetValue(EnableNativeBackBehaviorProperty, value);
    }

    /// <summary>
    /// Null when the BindingContext is not an IWebViewPageVm. In that case CheckNavigate only
    /// handles the indicator.
    /// </summary>
    public IWebViewPageVm ViewModel => BindingContext as IWebViewPageVm;

    public Action SendContentAction { get; set; }

    /// <summary>
    /// Builds JavaScript source for a function that returns the app info as Base64-encoded UTF-8
    /// JSON. Base64 uses only letters, digits, +, / and =, so the text can sit inside the
    /// single-quoted literal without escaping. A null build string becomes "", and any theme other
    /// than Dark is reported as "light".
    /// </summary>
    public static string CreatAppInfoFunction()
    {
        var appInfo = new Dictionary <string, string>()
        {
            {"AppBuildFullString", HProvider.Shared.AppBuildFullString ?? ""},
            {"DeviceId", BaseCompositionRoot.Container.Resolve<ISettingsService>()?.DeviceId},
            {"app_theme", HProvider.Shared.RequestedTheme == HOSAppTheme.Dark ? "dark" : "light"}
        };

        var json = JsonSerializer.Serialize(appInfo, Json.JsonSettings);
        var base64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(json));
        var jsFunction = "function invokeCSharpAppInfo(){" +
                         $"return '{base64}';" +
                         "}";

        return jsFunction;
    }

    public void OnAppearing()
    {
        // Goes through the same debounce call site as LauncherOpen, so the 2500 ms record is
        // refreshed when the page appears.
        LauncherDebounce();
    }

    public void Cleanup()
    {
        // Drops the host's delegates so the view no longer holds references to them.
        CallbackAction = null;
        SendContentAction = null;
    }

    public bool TryGoBack()
    {
        // Returns false when native back is disabled or there is no history, which leaves the back
        // press to the caller.
        if (EnableNativeBackBehavior
            && CanGoBack)
        {
            GoBack();
            return true;
        }

        return false;
    }

    private void OnNavigating(object sender, WebNavigatingEventArgs e)
    {
        CheckNavigate(GetWebNavigationEvent(e), e);
    }

    private void OnNavigated(object sender, WebNavigatedEventArgs e)
    {
        CheckNavigate(WebViewNavigationType.OnNavigated, e);
        _previousUrl = e.Url;
    }

    private void CheckNavigate(WebViewNavigationType type, WebNavigationEventArgs e)
    {
        HideActivityIndicator(type);
        // Resolved once and then cached for later navigations.
        _settingsService ??= BaseCompositionRoot.Container.Resolve<ISettingsService>();
        var vm = ViewModel;
        // Without a view model or an action list, only the indicator step above applies.
        if (vm?.TargetUrlActions == null)
        {
            return;
        }

        _logger.Information(LoggerTemplate, 
            type,
            e?.Url.TakeFirstSymbols(50),
            ViewModel?.TargetUrlActions);

        // Lowercased once for all comparisons; a null URL becomes an empty string.
        var loweredUrl = e?.Url?.ToLowerInvariant() ?? string.Empty;
        // A non-URL address that meets a NotUrl action stops any further handling. While
        // navigating nothing else happens; once navigated, the not-found page replaces it.
        if (!loweredUrl.IsUrl()
            && vm.TargetUrlActions.Any(a => a.Condition == WebViewTargetUrlCondition.NotUrl))
        {
            if (type == WebViewNavigationType.OnNavigated)
            {
                ShowBadPageHtml();
            }

            return;
        }

        if (type == WebViewNavigationType.OnNavigated)
        {
            // After an external launch, the completed navigation is answered by going back to
            // vm.Url instead of running actions.
            if (_goBackIsRequired)
            {
                WebViewGoBack(vm.Url);
                return;
            }

            if (_goBackIsExpected)
            {
                _goBackIsExpected = false;
                if (loweredUrl != vm.Url.ToLowerInvariant())
                {
                    ChangeUrl(vm.Url, true);
                    return;
                }
            }
        }

        // Actions are checked in list order, and a null result means the action does not apply.
        // Only CloseWebView leaves the loop; every other case breaks out of the switch only, so
        // later actions still run for the same event.
        foreach (var action in vm.TargetUrlActions)
        {
            var typeResult = action.CheckCondition(
                loweredUrl, 
                vm.IsRelative, 
                _settingsService.BaseHost, 
                vm.Url, 
                type);
            if (typeResult == null)
            {
                continue;
            }

            switch (typeResult)
            {
                case WebViewTargetUrlActionType.CloseWebView:
                    ViewModel?.CloseCommand.ExecuteAsync().FireAndForget();
                    return;
                case WebViewTargetUrlActionType.ShowNotFoundHtml:
                    ShowBadPageHtml();
                    break;
                case WebViewTargetUrlActionType.LauncherOpen:
                    // On a completed navigation, the page has already loaded the target URL. The
                    // view therefore steps back before launching; while still navigating, it only
                    // launches.
                    if (type == WebViewNavigationType.OnNavigated)
                    {
                        WebViewGoBack(vm.Url);
                    }
                    LauncherOpen(loweredUrl);
                    break;
                case WebViewTargetUrlActionType.ResetToInitialUrl:
                    MainThread.BeginInvokeOnMainThread(() => ChangeUrl(vm.Url));
                    break;
                case WebViewTargetUrlActionType.ResetToPreviousUrl:
                    MainThread.BeginInvokeOnMainThread(() => ChangeUrl(_previousUrl));
                    break;
                case WebViewTargetUrlActionType.FinishAndSendContent:
                    // Hides the page and shows the indicator while the host's content action runs.
                    IsVisible = false;
                    ShowActivityIndicator();
                    SendContentAction?.Invoke();
                    break;
                default:
                    continue;
            }
        }
    }

    private void HideActivityIndicator(WebViewNavigationType type)
    {
        // The indicator is only ever hidden on a completed navigation, and only the first time.
        if (type != WebViewNavigationType.OnNavigated)
        {
            return;
        }

        var activityIndicator = ActivityIndicator;
        if (activityIndicator == null
            || !_needHideIndicator)
        {
            return;
        }

        _needHideIndicator = false;
        activityIndicator.IsRunning = false;
        activityIndicator.IsVisible = false;
    }

    private void ShowActivityIndicator()
    {
        var activityIndicator = ActivityIndicator;
        if (activityIndicator == null)
        {
            return;
        }

        activityIndicator.IsRunning = true;
        activityIndicator.IsVisible = true;
    }

    private void ShowBadPageHtml()
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            Source = new HtmlWebViewSource
            {
                Html = BadPageHtmlContent
            };
        });
    }

    /// <summary>
    /// Skips reloading when the current URL source already has the same URL, ignoring case. Force
    /// is used after a go-back, where Source can still hold vm.Url even though the page has moved
    /// elsewhere.
    /// </summary>
    private void ChangeUrl(string url, bool force = false)
    {
        _goBackIsRequired = false;
        _logger.InformationEx();
        if (!force)
        {
            var actual = Source as UrlWebViewSource;
            if (actual?.Url != null
                && string.Equals(actual.Url, url, StringComparison.InvariantCultureIgnoreCase))
            {
                return;
            }
        }
        Source = new UrlWebViewSource
        {
            Url = url
        };
        _logger.InformationEx("ChangeUrl end");
    }

    private bool WebViewGoBack(string initialUrl)
    {
        _goBackIsExpected = true;
        _goBackIsRequired = false;
        _logger.InformationEx();

        // With no history, the view force-loads the initial URL instead of going back, and
        // _goBackIsExpected stays set.
        if (!CanGoBack)
        {
            ChangeUrl(initialUrl, true);
            return false;
        }

        GoBack();
        _logger.InformationEx("WebViewGoBack end");
        return true;
    }

    private WebViewNavigationType GetWebNavigationEvent(WebNavigatingEventArgs e)
    {
        return e.NavigationEvent == WebNavigationEvent.Back ? WebViewNavigationType.OnBackNavigating : WebViewNavigationType.OnNavigating;
    }

    private void LauncherOpen(string url)
    {
        _logger.InformationEx();
        // Repeated calls do nothing until ChangeUrl or WebViewGoBack clears the flag.
        if (_goBackIsRequired)
        {
            return;
        }
        _logger.InformationEx("LauncherOpen 2");
        // The flag is set even when the launch below is skipped, so the next completed navigation
        // still goes back.
        _goBackIsRequired = true;

        // The launch is skipped only when LauncherDebounce returns true, history exists and a
        // go-back is already expected.
        if (LauncherDebounce()
            && CanGoBack
            && _goBackIsExpected)
        {
            return;
        }

        _logger.InformationEx("LauncherOpen 3");

        // The launch runs on the main thread, and any failure is logged rather than thrown to the
        // caller.
        MainThread.InvokeOnMainThreadAsync(async () =>
        {
            try
            {
                await FixedLauncher.OpenAsync(url);
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }).FireAndForget();
    }

    private bool LauncherDebounce()
    {
        // Every caller passes through this one call site with the same instance, so OnAppearing
        // and LauncherOpen share a single 2500 ms record.
        return DebounceMonitor.DebounceHere(this, 2500);
    }
}
