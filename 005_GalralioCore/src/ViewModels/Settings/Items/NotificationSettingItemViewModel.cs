/*
 * View model for a top-level notification setting that may carry its own switch and a list of
 * inner settings. The constructor copies the DTO fields and wraps each inner DTO in an
 * AuctionNotificationSettingItemViewModel. It also subscribes to switch changes, so each later
 * toggle runs the inherited ChangeSwitcherCommand. That command reaches the override below, which
 * asks for push permission, turns the switch off when permission is denied, sends analytics and
 * saves the new state through the notifications manager.
 */
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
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

public class NotificationSettingItemViewModel : BaseNotificationSetting
{
    public NotificationSettingItemViewModel(HubNotificationSettingDto setting)
    {
        SettingType = setting.SettingType;
        Name = setting.Name;
        Description = setting.Description;
        AdditionalDescription = setting.AdditionalDescription;
        // A setting without its own switch only groups inner settings.
        IsSwitcher = setting.Switcher.HasValue;
        // A null switch reads as off; only an explicit true turns it on.
        Switcher = setting.Switcher == true;
        // A null inner list and an empty one both give false.
        IsInnerSettings = setting.InnerSettings?.Length > 0;
        Initialize(setting.InnerSettings);

        // As the auction switches: a change of the switch (not its first value) is saved.
        this.WhenAnyValue(vm => vm.Switcher)
            .Skip(1)
            .ThrottleMs(50)
            .ToSignal()
            .InvokeCommand(ChangeSwitcherCommand)
            .DisposeWith(SubscriptionDisposables);
    }

    [Reactive] public string Name { get; set; }

    [Reactive] public string Description { get; set; }
    
    [Reactive] public string AdditionalDescription { get; set; }
    
    [Reactive] public bool Switcher { get; set; }

    [Reactive] public bool IsSwitcher { get; set; }

    [Reactive] public bool IsInnerSettings { get; set; }

    [Reactive] public AuctionNotificationSettingItemViewModel[] InnerSettings { get; set; }
    
    protected override async Task ChangeNotificationsState()
    {
        await base.ChangeNotificationsState();

        if (!NotificationsAllowed)
        {
            // Resetting the switch keeps it in line with the denied permission, so the request
            // below saves On as false.
            Switcher = false;
        }

        AnalyticsSend();
        await _notificationsManager.HubSettingSaveAsync(new PushSettingRequest
        {
            On = Switcher,
            Setting = SettingType.ToEnum<PushSetting>().Value
        });
    }
    
    private void Initialize(HubNotificationSettingDto[] innerSettings)
    {
        // A null inner list leaves InnerSettings null, not empty.
        InnerSettings = innerSettings?
            .Select(item => new AuctionNotificationSettingItemViewModel(item))
            .ToArray();
    }
}
