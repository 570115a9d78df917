/*
 * A XAML-backed toolbar page, tied by its PagePresentation attribute to the search
 * push-notification settings view model, whose constructor only loads its markup.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Settings;
using System.Reactive.Disposables;
using Galralio.Views.Base;
using Galralio.Core.ViewModels.Search.Settings;


namespace Galralio.Views.Pages.Search.Settings
{
    [PagePresentation(typeof(SearchPushNotificationSettingsPageViewModel))]
    public partial class SearchPushNotificationSettingsPage : ToolbarContentPage<SearchPushNotificationSettingsPageViewModel>
    {
        public SearchPushNotificationSettingsPage() : base(false)
        {
            // Builds the controls declared in the paired XAML file.
            InitializeComponent();
        }
    }
}
