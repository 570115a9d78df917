/*
 * Shared base for notification switch view models: it resolves the notifications manager and
 * permissions helper from the container and binds ChangeSwitcherCommand to
 * ChangeNotificationsState. Derived classes override that method and call this base first, so that
 * NotificationsAllowed holds the latest permission answer. They then react to it and save, using
 * AnalyticsSend to map the setting type to a clickstream event name.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Notifications;
using Galralio.Core.Models.Dto.Notifications;
using Galralio.Core.Services.Permissions;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Base.Items;

namespace Galralio.Core.ViewModels.Settings.Items;

public class BaseNotificationSetting : BaseItemViewModel
{
    public BaseNotificationSetting()
    {
        _notificationsManager = BaseCompositionRoot.Container.Resolve<INotificationsManager>();
        _permissionsHelper = BaseCompositionRoot.Container.Resolve<IPermissionsHelper>();

        // The command exists once this base constructor finishes, which is before derived
        // constructors run, so subclasses can pipe switch changes into it.
        ChangeSwitcherCommand = this.CreateCommandFromTask(ChangeNotificationsState);
    }

    public ICommand ChangeSwitcherCommand { get; }
    
    public int SettingType { get; set; }

    public bool NotificationsAllowed { get; set; }
    
    protected readonly INotificationsManager _notificationsManager;
    protected readonly IPermissionsHelper _permissionsHelper;

    protected virtual async Task ChangeNotificationsState()
    {
        // Overrides read NotificationsAllowed right after awaiting this, so it has to be set
        // before the method returns.
        NotificationsAllowed =
            await _permissionsHelper.CheckAndRequestPushNotificationsAsync(needOpenSettings: true);
    }

    protected void AnalyticsSend()
    {
        var type = SettingType.ToEnum<PushSetting>().Value;
        var eventName = type switch
        {
            PushSetting.GalralioOffers => "galralio_marketing",
            PushSetting.PartnersOffers => "partner_marketing",
            PushSetting.Services => "service",
            PushSetting.SupportChat => "support",
            PushSetting.AuctionDorviraOutbid => "auction_outbid",
            PushSetting.AuctionDorviraWin => "auction_seller_choose",
            PushSetting.AuctionDorviraProlonged => "auction_lot_prolonged",
            _ => string.Empty
        };

        // Setting types outside the seven mapped cases send no event.
        if (string.IsNullOrEmpty(eventName))
        {
            return;
        }

        ClickstreamProvider.Instance.Send(new LorvitraNotificatonSettingsTumblerV1(eventName));
    }
}
