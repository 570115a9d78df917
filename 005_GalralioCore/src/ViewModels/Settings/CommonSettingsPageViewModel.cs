/*
 * Builds the general settings menu, sends each selected entry to a navigation call along with a
 * clickstream event, and handles logout confirmation, a tap counter that opens hidden settings,
 * and the UI kit page. Every time the view appears, the profile is reloaded through the account
 * manager, and the result stores the cached profile and the Telegram flag. When Prepare receives
 * the "telegram-guide" path, the next ViewAppearing waits for one profile load and opens the
 * Telegram binding page if Telegram is not enabled. Menu items are built once in the constructor,
 * so their visibility reflects the user info stored at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Logger;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Rights;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Settings.Items;
using Galralio.Core.ViewModels.UiKit;
using ReactiveUI;

namespace Galralio.Core.ViewModels.Settings;

public class CommonSettingsPageViewModel : BasePageViewModel
{
    /// <summary>
    /// Window in seconds: a tap that comes more than this long after the previous one starts the
    /// count again.
    /// </summary>
    private const int SecondsForResetNumberOfTaps = 5;
    private readonly IAccountManager _accountManager;

    private bool _isTelegramEnabled;
    /// <summary>
    /// Time of day of the latest tap, compared against the next tap in TryShowHiddenSettingsAsync.
    /// </summary>
    private TimeSpan _lastTap;
    private int _numberOfTap;
    /// <summary>
    /// Set by Prepare and cleared by the first ViewAppearing that reads it, so the Telegram page
    /// opens automatically at most once per navigation.
    /// </summary>
    private bool _uriOpenTelegram;
    /// <summary>
    /// Last loaded profile, which stays null until a load finishes or when the manager returns
    /// null.
    /// </summary>
    private MyProfileDto? _userProfile;

    public CommonSettingsPageViewModel(
        IAccountManager accountManager,
        IRightsService rightsService)
    {
        _accountManager = accountManager;

        LogoutCommand = this.CreateCommandFromTask(Logout);
        ShowUiKitCommand = this.CreateCommandFromTask(ShowUiKitAsync);
        TryShowHiddenSettingsCommand = this.CreateCommandFromTask(TryShowHiddenSettingsAsync);
        FillViewModelCommand = this.CreateCommandFromTask(FillProfileAsync);
        FillViewModelCommand = this.CreateCommandFromTask(FillProfileAsync);
        OpenTelegramBotBindingPageCommand = this.CreateCommandFromTask(OpenTelegramBotBindingPageAsync);

        // ToArray runs the lazy iterator once, so the view binds to a fixed set of item instances
        // instead of rebuilding them on every enumeration.
        Items = ProduceMenuItems().ToArray();
        ShowViewModelClassName = false;
        CanShowUiKit = rightsService.DevToolsIsEnable;
    }

    public CommonMenuItemViewModel[] Items { get; }

    public ReactiveCommand<Unit, Unit> LogoutCommand { get; }

    public ReactiveCommand<Unit, Unit> OpenTelegramBotBindingPageCommand { get; }

    public ReactiveCommand<Unit, Unit> FillViewModelCommand { get; }


    public bool CanShowUiKit { get; }
    public ICommand ShowUiKitCommand { get; }
    public ICommand TryShowHiddenSettingsCommand { get; }

    public override void Prepare(UriNavigationParameter param)
    {
        // Any other path clears the flag.
        _uriOpenTelegram = param.UriPath == "telegram-guide";
    }

    public override void ViewAppearing()
    {
        base.ViewAppearing();

        if (_uriOpenTelegram)
        {
            _uriOpenTelegram = false;

            // The subscription is created before the invoke below so that the first profile load
            // is observed. Take(1) limits it to that load, and the Where reads _isTelegramEnabled
            // after FillProfileAsync has already updated it.
            FillViewModelCommand
                .Take(1)
                .ThrottleMs()
                .Where(_ => !_isTelegramEnabled)
                .InvokeCommand(OpenTelegramBotBindingPageCommand)
                .DisposeWith(SubscriptionDisposables);
        }

        // Runs on every appearance, so _userProfile and the Telegram flag follow the latest server
        // state.
        FillViewModelCommand.InvokeCommand();
    }

    private async Task FillProfileAsync()
    {
        var profileDto = await _accountManager.GetMyProfileAsync();
        _userProfile = profileDto;
        // A null profile counts as Telegram not enabled.
        _isTelegramEnabled = profileDto?.TelegramEnabled ?? false;
    }

    private void OnItemSelected(CommonMenuItemEnum menuItem)
    {
        ShowDetailPageAsync(menuItem).FireAndForget();
    }

    /// <summary>
    /// Values without a case map to a completed task, so selecting them does nothing.
    /// </summary>
    private Task ShowDetailPageAsync(CommonMenuItemEnum menuItem) =>
        menuItem switch
        {
            CommonMenuItemEnum.PersonalInfo => OpenPersonalInfoPageAsync(),
            CommonMenuItemEnum.CurrentTariff => OpenCurrentTariffPageAsync(),
            CommonMenuItemEnum.Notifications => ShowNotificationSettingsPageAsync(),
            CommonMenuItemEnum.PersonalBalance => OpenMyBalanceOptionPageAsync(),
            CommonMenuItemEnum.TelegramBot => OpenTelegramBotBindingPageAsync(),
            CommonMenuItemEnum.Support => ShowSupportChatPageAsync(),
            CommonMenuItemEnum.AboutApp => NavigationManager.ShowAboutAppPageAsync(),
            CommonMenuItemEnum.MyCards => NavigationManager.ShowMyCardsPageAsync(),
            CommonMenuItemEnum.DecorationSettings => NavigationManager.ShowDecorationSettingsAsync(),
            _ => Task.CompletedTask
        };

    private Task OpenPersonalInfoPageAsync()
    {
        // A local copy makes the null check and the navigation use the same reference, even if a
        // reload replaces the field in between.
        var userProfile = _userProfile;
        // While the profile is not loaded, no event is sent and no navigation happens.
        if (userProfile is null)
            return Task.CompletedTask;

        ClickstreamProvider.Instance.Send(
            new LorvitraMainSettingsItemV1("personal_data"));

        return NavigationManager.ShowPersonalInfoPageAsync(userProfile);
    }

    private Task ShowSupportChatPageAsync()
    {
        ClickstreamProvider.Instance.Send(
            new LorvitraMainSettingsItemV1("support_chat"));

        return NavigationManager.ShowSupportChatPageAsync();
    }

    private Task OpenCurrentTariffPageAsync()
    {
        ClickstreamProvider.Instance.Send(
            new LorvitraMainSettingsItemV1("my_tariff"));

        return NavigationManager.ShowCurrentTariffPageAsync();
    }

    private Task OpenTelegramBotBindingPageAsync()
    {
        ClickstreamProvider.Instance.Send(
            new LorvitraMainSettingsItemV1("telegram_bot"));

        // The same relative address is passed as the page URL and used to derive the URL actions.
        return NavigationManager.ShowWebViewsAsync("Подключение телеграм-бота", "Account/OpenTelegram?layout=false",
            NavigationType.Push, true, true, false, null, "Account/OpenTelegram?layout=false".GetWebViewTargetUrlActions());
    }

    private Task OpenMyBalanceOptionPageAsync()
    {
        ClickstreamProvider.Instance.Send(
            new LorvitraMainSettingsItemV1("balance"));

        return NavigationManager.ShowRechargeBalancePageAsync();
    }

    private Task ShowNotificationSettingsPageAsync()
    {
        ClickstreamProvider.Instance.Send(
            new LorvitraMainSettingsItemV1("notifications"));

        return NavigationManager.ShowNotificationSettingsPageAsync();
    }

    private IEnumerable<CommonMenuItemViewModel> ProduceMenuItems()
    {
        var userInfo = SettingsService.UserInfo;

        // The `is true` pattern turns both a null userInfo and a false flag into false.
        var canUseBankCardPayment = userInfo?.CanUseBankCardPayment is true;

        // Enum.GetValues returns values sorted by their underlying numbers, which sets the menu
        // order.
        var menuItems = Enum.GetValues(typeof(CommonMenuItemEnum));

        foreach (CommonMenuItemEnum menuItem in menuItems)
        {
            // Entries without a case are always shown. For example, with canUseBankCardPayment
            // false, CurrentTariff and MyCards are hidden, while PersonalBalance depends only on
            // IsPurchaseEnable.
            var itemIsHide = menuItem switch
            {
                // Скрываем Мой Баланс если все методы оплаты в магазине в выключены
                CommonMenuItemEnum.PersonalBalance => !userInfo.IsPurchaseEnable(),
                
                CommonMenuItemEnum.CurrentTariff => !canUseBankCardPayment,

                // Скрываем Мои карты если запрещено пополнять банковской картой, или все методы оплаты выключены
                CommonMenuItemEnum.MyCards => !canUseBankCardPayment || !userInfo.IsPurchaseEnable(),

                // Скрываем Тёмную тему если она выключена в фичтогглах
                CommonMenuItemEnum.DecorationSettings => !userInfo.FeatureToggle("dark_theme"),

                _ => false
            };

            if (itemIsHide)
                continue;

            yield return new CommonMenuItemViewModel(OnItemSelected, menuItem);
        }
    }

    private Task Logout()
    {
        ClickstreamProvider.Instance.Send(
            new LorvitraMainSettingsItemV1("exit"));

        logger.InformationEx("LogoutAsync - Button");

        // Only the "Да" button calls NavigationManager.LogoutAsync; the other button's callback
        // completes with no further action.
        var popupPage = new MessageButtonBackdropPageNavigationParameter(
            "app_exit",
            "Вы уверены, что хотите выйти?",
            string.Empty,
            "Да", () => NavigationManager.LogoutAsync(),
            "Нет", () => Task.CompletedTask,
            primaryButtonColor: CoreColors.BgBaseSurface);

        // The permissions flag is reset before the popup appears, whether or not the user
        // confirms.
        SettingsService.IsPermissionsAccessRequested = false;

        return NavigationManager.ShowPopupPageAsync(popupPage);
    }

    private Task TryShowHiddenSettingsAsync()
    {
        // Example: a last tap at 10.0 seconds of the day and a new one at 16.0 differ by 6, which
        // is more than 5, so the count resets to 0 and then becomes 1.
        if (DateTime.Now.TimeOfDay.TotalSeconds - _lastTap.TotalSeconds > SecondsForResetNumberOfTaps)
            _numberOfTap = 0;

        _numberOfTap++;
        _lastTap = DateTime.Now.TimeOfDay;

        const int numberOfTapsToShowSetting = 5;

        // Only the fifth quick tap in a row opens the page. Resetting to 0 there means another
        // five taps are needed to open it again.
        switch (_numberOfTap)
        {
            case < numberOfTapsToShowSetting:
            case > numberOfTapsToShowSetting:
                return Task.CompletedTask;

            default:
                _numberOfTap = 0;

                return NavigationManager.ShowHiddenSettingsPageAsync();
        }
    }
    
    private Task ShowUiKitAsync() =>
        NavigationManager.NavigateAsync<UiKitMainViewModel>(NavigationType.Push);
}
