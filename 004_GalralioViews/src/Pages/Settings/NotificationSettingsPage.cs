/*
 * Declares the notification settings page, which the attribute tags with its view model type and
 * the "notification-settings" key, atop the toolbar page base.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Settings;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Settings;

[PagePresentation(typeof(NotificationSettingsPageVm), "notification-settings")]
public partial class NotificationSettingsPage : ToolbarContentPage<NotificationSettingsPageVm>
{
    public NotificationSettingsPage() : base(false)
    {
        InitializeComponent();
    }
}
