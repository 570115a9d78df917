/*
 * Prepares what an embedded web view needs inside an overlay: the URL, base host, cookies,
 * multiple-window support, per-URL actions and a logged callback for messages from the page. All
 * of these come from the navigation parameter and the settings, built through WebViewHelper.
 * WebviewCallback is handed to the default callback for relative pages and closes the overlay on
 * Close or OpenPrePublishSettings.
 */
using System.Net;
using System.Reactive;
using Galralio.Core.Common.Helpers;
using Galralio.Core.Managers.HttpClient;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Serilog;
using Splat;

namespace Galralio.Core.ViewModels.Popups
{
    public class WebViewBackdropPageViewModel : BaseOverlayVm<WebViewBackdropViewModelParameter, Unit>, IWebViewVm
    {
        private readonly ISettingsService _settingsService;
        private readonly IHttpClientManager _httpClientManager;
        private readonly IDialogsService _dialogsService;
        public string BaseHost { get; private set; }

        public bool SupportMultipleWindows { get; private set; }
        public CookieContainer Cookies { get; private set; }
        public System.Action<string> WebviewCallbackAction { get; private set; }
        public bool IsRelative { get; set; }
        public string Url { get; private set; }

        public WebViewTargetUrlAction[] TargetUrlActions { get; private set; }

        public WebViewBackdropPageViewModel(
            ISettingsService settingsService,
            IHttpClientManager httpClientManager,
            IDialogsService dialogsService)
        {
            _settingsService = settingsService;
            _httpClientManager = httpClientManager;
            _dialogsService = dialogsService;
        }

        public override void UpdateData(WebViewBackdropViewModelParameter parameter)
        {
            // A null parameter keeps whatever the previous call set.
            if (parameter == null)
            {
                return;
            }

            IsRelative = parameter.IsRelativeUrl;
            BaseHost = _settingsService.BaseHost;
            SupportMultipleWindows = parameter.SupportMultipleWindows;
            var callback = parameter.CallbackAction;
            // Relative pages get a default callback built from the dialogs service, the
            // demo-access event sender, this class's WebviewCallback and the caller's own
            // callback.
            if (IsRelative)
            {
                callback = WebViewHelper.GetDefaultCallbackAction(
                    _dialogsService,
                    SendDemoAccessEvent,
                    WebviewCallback,
                    callback);
            }

            // Without any callback, WebviewCallbackAction is left unchanged, so it stays null on
            // first use.
            if (callback != null)
            {
                WebviewCallbackAction = WebViewHelper.WrapCallbackAction(logger, callback);
            }

            // Cookies are only built on request; otherwise the property keeps its earlier value.
            if (parameter.UseCookies)
            {
                Cookies = WebViewHelper.GetCookies(_httpClientManager, _settingsService, parameter.DefaultCookies);
            }

            // Built from the same relative flag that IsRelative holds, plus parameter.WithOsQuery.
            Url = WebViewHelper.GetUrl(_settingsService,
                parameter.Url,
                parameter.IsRelativeUrl,
                parameter.WithOsQuery);
            TargetUrlActions = parameter.TargetUrlActions;
        }

        private void WebviewCallback(WebViewCallbackData data)
        {
            // Any other message type is ignored; both listed types just hide the overlay.
            switch (data.Type)
            {
                case "Close":
                    Hide();
                    break;
                case "OpenPrePublishSettings":
                    Hide();
                    break;
            }
        }
    }
}
