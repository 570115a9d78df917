/*
 * Declares an overlay view whose layout comes from XAML, linked by the PagePresentation attribute
 * to its view model type.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search;
using Galralio.Views.Base.Overlay;

namespace Galralio.Views.Pages.Search
{
    [PagePresentation(typeof(SearchResultSelectSortPageViewModel))]
    public partial class SearchResultSelectSortPage : OverlayView<SearchResultSelectSortPageViewModel>
    {
        /// <summary>
        /// InitializeComponent builds the elements declared in the XAML; without this call the page
        /// would show nothing.
        /// </summary>
        public SearchResultSelectSortPage() => InitializeComponent();
    }
}
