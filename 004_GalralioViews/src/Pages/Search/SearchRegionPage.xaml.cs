/*
 * Code-behind for a region search page paired with SearchRegionPageViewModel; it builds the
 * compiled XAML and focuses the search entry whenever the page appears.
 */
using Xamarin.Forms.Xaml;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.Resources;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Views.Base;
using Galralio.Views.Toolbar;

namespace Galralio.Views.Pages.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [PagePresentation(typeof(SearchRegionPageViewModel))]
    public partial class SearchRegionPage : ToolbarContentPage<SearchRegionPageViewModel>
    {
        public SearchRegionPage() : base(false)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, including returns to this page, so typing can start at
            // once.
            SearchEntry.Focus();
        }
    }
}
