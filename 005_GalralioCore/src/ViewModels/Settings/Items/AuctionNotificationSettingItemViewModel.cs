/*
 * View model for one switch inside a notification group, built from a hub setting DTO. For setting
 * type 7 it also shows an arrow and wires a command that opens an app link. Each later change of
 * SwitcherOn runs the inherited ChangeSwitcherCommand, which lands in the override here: it checks
 * push permission, forces the switch off when permission is denied, sends analytics and saves the
 * state.
 */
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream;
using Dorvira.Clickstream.Generated.Events;
using DynamicData.Binding;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Notifications;
using Galralio.Core.Models.Dto.Notifications;
using Galralio.Core.Services.Permissions;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Base.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Settings.Items;

public class AuctionNotificationSettingItemViewModel : BaseNotificationSetting
{
    public AuctionNotificationSettingItemViewModel(HubNotificationSettingDto notificationSetting)
    {
        Title = notificationSetting.Name;
        // A missing switch value becomes false.
        SwitcherOn = notificationSetting.Switcher.GetValueOrDefault();
        SettingType = notificationSetting.SettingType;

        if (SettingType == 7)
        {
            IsAngleRight = true;
            OpenAuctionFiltersCommand = this.CreateCommandFromTask(OpenAuctionFiltersAsync);
        }

        // Skip(1) drops the value produced by the assignment above, so building the item saves
        // nothing back.
        this.WhenAnyValue(vm => vm.SwitcherOn)
            .Skip(1)
            .ThrottleMs(50)
            .ToSignal()
            .InvokeCommand(ChangeSwitcherCommand)
            .DisposeWith(SubscriptionDisposables);
    }

    /// <summary>
    /// Stays null unless SettingType is 7.
    /// </summary>
    public ICommand OpenAuctionFiltersCommand { get; }

    [Reactive] public string Title { get; set; }

    [Reactive] public bool SwitcherOn { get; set; }

    [Reactive] public bool IsAngleRight { get; set; }

    protected override async Task ChangeNotificationsState()
    {
        await base.ChangeNotificationsState();

        if (!NotificationsAllowed)
        {
            // The switch is reset to match the denied permission, so the request below saves On as
            // false.
            SwitcherOn = false;
        }

        AnalyticsSend();
        await _notificationsManager.HubSettingSaveAsync(new PushSettingRequest
        {
            On = SwitcherOn,
            Setting = SettingType.ToEnum<PushSetting>().Value
        });
    }

    private Task OpenAuctionFiltersAsync()
    {
        return HProvider.Shared.LauncherOpenAsync("galralio://dorvira-auction-filter");
    }
}
