/*
 * Code-behind for the page tied to NotificationsPageViewModel and the key "notification-center" by
 * its attribute; its layout comes from the paired XAML markup.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Home;
using Galralio.Core.ViewModels.Home.Items;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Home
{
    [PagePresentation(typeof(NotificationsPageViewModel), "notification-center")]
    public partial class NotificationsPage : ToolbarContentPage<NotificationsPageViewModel>
    {
        public NotificationsPage() : base(false)
        {
            // Builds the controls declared in the XAML file; without this call the page would have
            // no content.
            InitializeComponent();
        }
    }
}
