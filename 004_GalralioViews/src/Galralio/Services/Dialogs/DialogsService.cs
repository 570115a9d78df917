/*
 * Wraps the platform dialogs from Acr.UserDialogs and the app's own toast and overlay navigation
 * behind one dialogs interface. Alerts, confirms, prompts, action sheets and date pickers are each
 * built from a config and run through ThreadSafeNavigation.InvokeAsync. Toasts go to the
 * navigation router, and styled backdrop popups go to the navigation manager. Cancelled native
 * dialogs come back as null, an empty string or a default value rather than the cancel label. The
 * only state is the two lazily resolved navigation services, which every call shares.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Galralio.Core;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Enums;
using Galralio.Core.ViewModels.Popups;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Navigation;
using Xamarin.Essentials;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.Common;

namespace Galralio.Services.Dialogs
{
    public class DialogsService : Galralio.Core.Services.Dialogs.IDialogsService
    {
        /// <summary>
        /// Each service is resolved from the container on first access rather than at construction,
        /// then reused for the lifetime of this service; Lazy's default mode resolves it once even
        /// under concurrent first use.
        /// </summary>
        private readonly Lazy<INavigationManager> _navigationManager = new Lazy<INavigationManager>(() => BaseCompositionRoot.Container.Resolve<INavigationManager>());
        private readonly Lazy<INavigationRouter> _navigationRouter = new Lazy<INavigationRouter>(() => BaseCompositionRoot.Container.Resolve<INavigationRouter>());

        public Task AlertAsync(string message, string title = null, string okText = "Ок")
        {
            // A null message is replaced by an empty string before it reaches the dialog, while a
            // null title is passed through unchanged.
            return ThreadSafeNavigation.InvokeAsync(() => UserDialogs.Instance.AlertAsync(message ?? string.Empty, title, okText));
        }

        /// <summary>
        /// Resolves to true when the OK button is pressed and false when the cancel button is
        /// pressed.
        /// </summary>
        public Task<bool> ConfirmAsync(string message, string title = null, string okText = "Да", string cancelText = "Отмена")
        {
            return ThreadSafeNavigation.InvokeAsync(() => UserDialogs.Instance.ConfirmAsync(message ?? string.Empty, title, okText, cancelText));
        }

        /// <summary>
        /// Being async void, this cannot be awaited and its exceptions cannot be caught by callers.
        /// It always passes showInstantly as false, so a Global or Default toast may first wait up
        /// to about a second for the tab page.
        /// </summary>
        public async void Toast(
            string message,
            TimeSpan? dismissTimer = default,
            ToastContainerType containerType = default,
            bool isVibration = default,
            bool withoutClose = default,
            Color? backgroundColor = default)
        {
            await ToastAsync(message, dismissTimer, containerType, isVibration, false, withoutClose, backgroundColor);
        }

        public async Task ToastAsync(
            string message,
            TimeSpan? dismissTimer = default,
            ToastContainerType containerType = default,
            bool isVibration = default,
            bool showInstantly = default,
            bool withoutClose = default,
            Color? backgroundColor = default)
        {
            // Null, empty or whitespace-only messages show nothing and never vibrate.
            if (string.IsNullOrWhiteSpace(message))
            {
                return;
            }

            ///
            /// Ждем пока зайдет, но не выше 1 сек
            ///
            if (!showInstantly)
            {
                await PreventToastAppearingAboveTabBarWhenWasInvokedFromNonTabPage(containerType);
            }

            // Only the no-close path reports whether the toast actually opened. The
            // auto-dismissing path is treated as opened, so vibration there depends on isVibration
            // alone.
            var isOpenToast = true;
            if (!withoutClose)
            {
                await _navigationRouter.Value.ShowToastAsync(message, dismissTimer, containerType);
            }
            else
            {
                isOpenToast = await _navigationRouter.Value.ShowToastWithoutCloseAsync(message, containerType, backgroundColor);
            }


            // For example, with withoutClose true and the router returning false, no haptic
            // feedback is played even when isVibration is true.
            if (isVibration & isOpenToast)
            {
                HapticFeedback.Perform(HapticFeedbackType.LongPress);
            }
        }

        public async Task CloseCurrentToastAsync()
        {
            await _navigationRouter.Value.CloseCurrentToastAsync();
        }

        public Task<string> ActionSheetAsync(string title, string cancel = "Отмена", string destructive = null, params string[] items)
        {
            return ThreadSafeNavigation.InvokeAsync(async () =>
            {
                var actionName = await UserDialogs.Instance.ActionSheetAsync(title, cancel, destructive, null, items);
                // The cancel button comes back as its own label, so it is mapped to null here. An
                // item whose text equals the cancel label is therefore also reported as null.
                return actionName == cancel ? null : actionName;
            });
        }

        public async Task<T> ActionSheetAsync<T>(params KeyValuePair<string, Func<Task<T>>>[] actions)
        {
            // This calls the Func<T> overload with T = Task<T>, so the chosen delegate is invoked
            // there and its task comes back here. A cancel returns null, which is replaced by a
            // completed default task. The outer await then waits for the chosen async action to
            // finish and yields its value.
            return await (await ActionSheetAsync<Task<T>>(actions) ?? Task.FromResult<T>(default));
        }

        public Task<T> ActionSheetAsync<T>(params KeyValuePair<string, Func<T>>[] actions)
        {
            // Uses no title and the default cancel label.
            return ActionSheetAsync<T>(null, "Отмена", actions);
        }

        public async Task<T> ActionSheetAsync<T>(string title, string cancel = "Отмена", params KeyValuePair<string, Func<T>>[] actions)
        {
            // Only the keys are shown as buttons, and no destructive button is used.
            var actionName = await ActionSheetAsync(title, cancel, null, actions.Select(a => a.Key).VerifyToArray());

            // On a cancel (already mapped to null) or a blank result, default(T) is returned and
            // no action is invoked.
            if (string.IsNullOrWhiteSpace(actionName))
            {
                return default;
            }

            // Actions are matched by their text, so with duplicate keys the first matching action
            // runs. Its return value is the result.
            return actions.FirstOrDefault(a => a.Key == actionName).Value();
        }

        public Task<string> PromptAsync(string message, string defaultValue = null, int maxInputLength = int.MaxValue)
        {
            return ThreadSafeNavigation.InvokeAsync(async () =>
            {
                var promptConfig = new PromptConfig
                {
                    Message = message,
                    Text = defaultValue,
                    OkText = "Ок",
                    CancelText = "Отмена",
                    MaxLength = maxInputLength
                };

                var promptResult = await UserDialogs.Instance.PromptAsync(promptConfig);
                // Both a cancel and a null result yield an empty string, so callers cannot tell a
                // cancelled prompt from a confirmed empty input.
                return promptResult?.Ok == true ? promptResult.Text : string.Empty;
            });
        }

        public Task<int?> PromptNumberAsync(string message, int maxLenght, string title = null, int? defaultValue = null)
        {
            return ThreadSafeNavigation.InvokeAsync(async () =>
            {
                var promptConfig = new PromptConfig
                {
                    Message = message,
                    Text = defaultValue?.ToString(),
                    OkText = "Ок",
                    InputType = InputType.Number,
                    MaxLength = maxLenght,
                    CancelText = "Отмена",
                    Title = title,
                };

                var promptResult = await UserDialogs.Instance.PromptAsync(promptConfig);

                int number;

                // The result depends only on the returned text. NumberStyles.Any with a null
                // provider uses the current culture and allows surrounding whitespace, a sign,
                // group separators or a currency symbol. For example, " 42 " gives 42, while "abc"
                // or a value outside the int range gives null.
                return !string.IsNullOrWhiteSpace(promptResult?.Text) && int.TryParse(promptResult?.Text, NumberStyles.Any, null, out number)
                    ? (int?)number : null;
            });
        }

        public Task<DateTime?> SelectDateAsync(string title = null, DateTime? selectedDate = null, DateTime minimumDate = default, DateTime maximumDate = default)
        {
            return ThreadSafeNavigation.InvokeAsync(async () =>
            {
                var datePromptConfig = new DatePromptConfig
                {
                    Title = title,
                    SelectedDate = selectedDate,
                    CancelText = "Отмена",
                    OkText = "Ок",
                    iOSPickerStyle = iOSPickerStyle.Inline,
                    MinimumDate = minimumDate,
                };

                // The upper bound is set only when it is given and strictly later than the
                // minimum. Otherwise MaximumDate stays unset on the config, while MinimumDate is
                // always assigned, even when it is default.
                if (maximumDate != default && maximumDate > minimumDate)
                {
                    datePromptConfig.MaximumDate = maximumDate;
                }

                var promptResult = await UserDialogs.Instance.DatePromptAsync(datePromptConfig);

                // Yields null when the picker returns nothing or is cancelled, and the selected
                // date when OK is pressed.
                return promptResult != null && promptResult.Ok ? promptResult?.SelectedDate : null;
            });
        }

        /// <summary>
        /// The boolean result comes from the MessageButtonBackdropPage overlay. Its buttons,
        /// colours, sizes and optional content blocks are all carried by one navigation parameter.
        /// </summary>
        public Task<bool> NewConfirmAsync(
            string analyticKey,
            string title,
            string message = null,
            string primaryText = null,
            Func<Task> primaryAction = null,
            string secondaryText = null,
            Func<Task> secondaryAction = null,
            string image = null,
            int imageHeight = -1,
            Func<Task> cancelAction = null,
            HTextAlignment textAlignment = HTextAlignment.Center,
            HTextAlignment titleAlignment = HTextAlignment.Center,
            string titleColor = null,
            string messageColor = null,
            OverlayLayer layer = OverlayLayer.Page,
            Color? primaryButtonColor = default,
            Color? primaryTextButtonColor = default,
            PopupContentDto[] popupContents = null,
            bool isVertical = default,
            double titleSize = 20,
            double textSize = 18,
            Color? secondaryButtonColor = default,
            Color? secondaryTextButtonColor = default,
            int imageWidth = -1,
            Color? overlayBackgroundColor = default)
        {
            // The layer is not stored in the navigation parameter. It is passed separately to the
            // overlay's Show call.
            return ThreadSafeNavigation.InvokeAsync(async () =>
            {
                var parameter = new MessageButtonBackdropPageNavigationParameter(
                    analyticKey: analyticKey,
                    title: title,
                    message: message,
                    primaryText: primaryText,
                    primaryAction: primaryAction,
                    secondaryText: secondaryText,
                    secondaryAction: secondaryAction,
                    image: image,
                    imageHeight: imageHeight,
                    cancelAction: cancelAction,
                    textAlignment: textAlignment,
                    titleAlignment: titleAlignment,
                    titleColor: titleColor,
                    messageColor: messageColor,
                    primaryButtonColor: primaryButtonColor,
                    overlayBackgroundColor: overlayBackgroundColor,
                    primaryTextButtonColor: primaryTextButtonColor,
                    popupContents: popupContents,
                    isVertical: isVertical,
                    titleSize: titleSize,
                    textSize: textSize,
                    secondaryButtonColor: secondaryButtonColor,
                    secondaryTextButtonColor: secondaryTextButtonColor,
                    imageWidth: imageWidth
                );

                // The Show call is dispatched through HProvider's main-thread invoker. The first
                // await yields what Show returned, and awaiting its GetResult() gives the bool
                // that this method returns.
                return await (await HProvider.Shared.InvokeOnMainThreadAsync(() => _navigationManager.Value.Overlay.Show<MessageButtonBackdropPageViewModel, MessageButtonBackdropPageNavigationParameter, bool>(parameter, layer))).GetResult();
            });
        }

        private async Task PreventToastAppearingAboveTabBarWhenWasInvokedFromNonTabPage(ToastContainerType containerType)
        {
            // Any other container type returns immediately. Only Global and Default toasts wait
            // for the tabbed page.
            if (containerType == ToastContainerType.Global || containerType == ToastContainerType.Default)
            {
                // There are at most 10 checks with a 100 ms delay after each failed one, about one
                // second in the worst case. The loop stops as soon as IsTabbedPageAppeared is
                // true. If it never becomes true, the toast is still shown after the tenth delay.
                for (var attempt = 0; attempt < 10; attempt++)
                {
                    if (_navigationRouter.Value.IsTabbedPageAppeared)
                    {
                        break;
                    }

                    await Task.Delay(100);
                }
            }
        }

        /// <summary>
        /// Awaits only the display of the popup, so it returns no user choice. Unlike
        /// NewConfirmAsync, it calls the navigation manager directly, without ThreadSafeNavigation
        /// or main-thread dispatch.
        /// </summary>
        public async Task OpenDarkPopup(
            string title,
            string message = null,
            string textButton = null,
            Func<Task> primaryAction = null,
            string analyticKey = null,
            double titleSize = 24,
            double textSize = 14,
            OverlayLayer layer = default)
        {
            // The button text falls back to its default only when textButton is null, so an empty
            // string is kept. The fixed CoreColors palette and start-aligned text give this popup
            // its look. No secondary button or cancel action is set, and the image sizes of -1
            // match NewConfirmAsync's defaults.
            var parameter = new MessageButtonBackdropPageNavigationParameter(
                    analyticKey: analyticKey,
                    title: title,
                    message: message,
                    primaryText: textButton ?? "Выбрать тариф",
                    primaryAction: primaryAction,
                    imageHeight: -1,
                    cancelAction: null,
                    textAlignment: HTextAlignment.Start,
                    titleAlignment: HTextAlignment.Start,
                    titleColor: CoreColors.onboardingTextHex,
                    messageColor: CoreColors.onboardingTextHex,
                    primaryButtonColor: CoreColors.BackgroundColor5,
                    overlayBackgroundColor: CoreColors.BackgroundColor2,
                    primaryTextButtonColor: CoreColors.TextColor,
                    titleSize: titleSize,
                    textSize: textSize,
                    imageWidth: -1
               );

            await _navigationManager.Value.ShowPopupPageAsync(parameter, layer);
        }
    }
}
