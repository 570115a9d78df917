/*
 * Code-behind for a toolbar page that the PagePresentation attribute pairs with
 * SearchSettingsPageViewModel.
 */
using Galralio.Core.ViewModels.Search.Settings;
using Galralio.Views.Base;
using Galralio.Core.Navigation.Attributes;

namespace Galralio.Views.Pages.Search.Settings
{
    [PagePresentation(typeof(SearchSettingsPageViewModel))]
    public partial class SearchSettingsPage : ToolbarContentPage<SearchSettingsPageViewModel>
    {
        public SearchSettingsPage() : base(false)
        {
            // Builds the controls declared in this page's XAML markup.
            InitializeComponent();
        }
    }
}
