/*
 * An overlay page typed to ConfigureNotificationsPageViewModel, which the PagePresentation
 * attribute also names.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.MySearches;
using Galralio.Views.Base.Overlay;

namespace Galralio.Views.Pages.Search.MySearches
{
    [PagePresentation(typeof(ConfigureNotificationsPageViewModel))]
    public partial class ConfigureNotificationsPage : OverlayView<ConfigureNotificationsPageViewModel>
    {
        public ConfigureNotificationsPage()
        {
            // Builds the controls declared in the paired XAML file.
            InitializeComponent();
        }
    }
}
