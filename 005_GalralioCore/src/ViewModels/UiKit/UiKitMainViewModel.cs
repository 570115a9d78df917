/*
 * Drives the UI kit menu: a fixed list of titled entries, each running a command, plus a dark
 * theme switch. Most entries navigate to a demo page through GetOpenCommand. One entry shows a
 * toast directly, and one opens a web view overlay whose callbacks are handled on the main thread.
 * The theme flag is first read from the app's current theme, and every later change to it is
 * written back to both theme settings.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Popups;
using Galralio.Core.ViewModels.Tariffs;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.UiKit;

public class UiKitMainViewModel : BasePageViewModel
{
    #region -- Dependencies --

    /// <summary>
    /// Used by the toast and web view overlay examples. Page entries go through the base
    /// NavigationManager instead of _navigationManager.
    /// </summary>
    private readonly IDialogsService _dialogsService;
        private readonly INavigationManager _navigationManager;

        #endregion

        #region -- Public properties --

        /// <summary>
        /// Bound to the theme switch. Setting it changes the app theme through the subscription to
        /// OnIsDarkThemeChanged.
        /// </summary>
        [Reactive]
        public bool IsDarkTheme { get; set; }

        public UiKitItem[] Items { get; }
        
        #endregion

        #region -- Constructors --
        
        public UiKitMainViewModel(IDialogsService dialogsService, INavigationManager navigationManager)
        {
            _dialogsService = dialogsService;
            _navigationManager = navigationManager;

            // Entries appear in array order. Titles are display text only and play no part in
            // which command runs.
            Items = new[]
            {
                new UiKitItem(
                    "Buttons",
                    GetOpenCommand<UiKitButtonsViewModel>()
                ),
                new UiKitItem(
                    "Entries",
                    GetOpenCommand<UiKitEntriesViewModel>()
                ),

                new UiKitItem(
                    "Validators and Formattors",
                    GetOpenCommand<UiKItValidatorsAndFormattersViewModel>()
                ),
                
                new UiKitItem(
                    "rLottie",
                    GetOpenCommand<TestLottiePageViewModel>()
                ),
                
                new UiKitItem(
                    "Toast",
                    this.CreateCommandFromAction(
                        () => dialogsService.Toast("Test Toast")
                        )
                ),
                new UiKitItem(
                    "WebView Overlay Example",
                    this.CreateCommandFromTask(
                        ShowWebViewOverlayExample)
                ),
                new UiKitItem(
                    "Chips",
                    GetOpenCommand<UiKitChipsViewModel>()
                ),
                new UiKitItem(
                    "Vibration",
                    GetOpenCommand<UiKitVibrationViewModel>()
                ),
                new UiKitItem(
                    "NewConfirm",
                    GetOpenCommand<UiKitNewConfirmViewModel>()
                ),
                new UiKitItem(
                    "PaymentCard",
                    GetOpenCommand<UiKitPaymentCardViewModel>()
                ),
                new UiKitItem(
                    "NewTariffCard",
                    GetOpenCommand<UiKitNewTariffCardViewModel>()
                ),
                new UiKitItem(
                    "PaymentAccessLanding",
                    GetOpenCommand<PaymentAccessLandingPageViewModel>()
                ),
                new UiKitItem(
                    "UpSalePopups",
                    GetOpenCommand<UiKitUpSaleViewModel>()
                ),
                new UiKitItem(
                    "HeadersViewModel",
                    GetOpenCommand<UiKitHeadersViewModel>()
                ),
                
                new UiKitItem(
                    "MyTariff",
                    GetOpenCommand<MyTariffViewModel>()
                )
            };
            
            // Must run before the subscription below, because WhenAnyValue emits the current value
            // as soon as it is subscribed. If the subscription came first, the default false would
            // first force the Light theme, and this read would then see Light. In this order, a
            // dark user theme makes IsDarkTheme true, and the first emission writes Dark back
            // unchanged.
            UpdateIsDarkTheme();

            // Added to SubscriptionDisposables so the subscription ends when those disposables are
            // disposed.
            this.WhenAnyValue(vm => vm.IsDarkTheme)
                .Subscribe(OnIsDarkThemeChanged)
                .DisposeWith(SubscriptionDisposables);
        }

        #endregion

        #region -- Private helpers --

        /// <summary>
        /// Each call builds a new command, and running it navigates to TViewModel. The constraint
        /// limits TViewModel to page view model classes.
        /// </summary>
        private ReactiveCommand<Unit, bool> GetOpenCommand<TViewModel>()
            where TViewModel : class, IBasePageViewModel
        {
            return this.CreateCommandFromTask(() => NavigationManager.NavigateAsync<TViewModel>());
        }

        private void OnIsDarkThemeChanged(bool isDarkTheme)
        {
            // True maps to Dark and false maps to Light. SavedAppTheme is then copied from
            // UserAppTheme, so the two values match after each change.
            HProvider.Shared.UserAppTheme = isDarkTheme ? HOSAppTheme.Dark : HOSAppTheme.Light;
            HProvider.Shared.SavedAppTheme = HProvider.Shared.UserAppTheme;
        }

        private void UpdateIsDarkTheme()
        {
            IsDarkTheme = HProvider.Shared.UserAppTheme == HOSAppTheme.Dark;
        }

        private async Task ShowWebViewOverlayExample()
        {
            // Only the values close, buy and example do anything. Any other value matches no case
            // and is ignored.
            void OnCallbackReceived(Models.WebViewCallbackData data)
            {
                // The handling is marshalled onto the main thread, where hiding the overlay and
                // showing toasts take place. The returned task is not awaited, so the callback
                // itself returns at once.
                HProvider.Shared.InvokeOnMainThreadAsync(async () =>
                    {
                        switch (data.Value)
                        {
                            case "close":
                                await _navigationManager.Overlay.Hide<WebViewBackdropPageViewModel>();
                                break;
                            case "buy":
                                await _dialogsService.ToastAsync(message: "Buy");
                                break;
                            case "example":
                                await _dialogsService.ToastAsync(message: "Example");
                                break;
                        }
                    }
                );
            }
            
            // The two false flags are passed by position. callbackAction wires OnCallbackReceived
            // as the handler for the overlay's callback data.
            var navigationParameter = new WebViewBackdropViewModelParameter("https://dev.portal.example/Mobile/test", false, false, callbackAction: OnCallbackReceived);
            await _navigationManager.Overlay.Show<WebViewBackdropPageViewModel, WebViewBackdropViewModelParameter>(navigationParameter);
        }
        
        #endregion
    }
