/*
 * Gives the search results page a parameterless constructor that builds its XAML layout, compiled
 * ahead of time.
 */
using Galralio.Core.ViewModels.Search;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchResultPage : Base.ToolbarContentPage<SearchResultPageViewModel>
    {
        public SearchResultPage()
        {
            // Creates the controls declared in the XAML; without this call the page shows no
            // content.
            InitializeComponent();
        }
    }
}
