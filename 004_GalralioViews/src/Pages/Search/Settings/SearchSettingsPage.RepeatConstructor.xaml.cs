/*
 * Declares the search settings page as a compiled-XAML toolbar page typed to
 * SearchSettingsPageViewModel, which the PagePresentation attribute pairs with it.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Settings;
using Galralio.Views.Base;

using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [PagePresentation(typeof(SearchSettingsPageViewModel))]
    public partial class SearchSettingsPage : ToolbarContentPage<SearchSettingsPageViewModel>
    {
        public SearchSettingsPage()
        {
            // Builds the controls declared in the page's XAML markup.
            InitializeComponent();
        }
    }
}
