/*
 * Code-behind for a XAML overlay page tied by attribute to SearchResultBackdropPageVm, whose only
 * work is loading its markup.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Items;
using Galralio.Views.Base.Overlay;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Market
{
    [PagePresentation(
        typeof(SearchResultBackdropPageVm))]
    public partial class SearchResultBackdropPage
        : OverlayView<SearchResultBackdropPageVm>
    {
        public SearchResultBackdropPage()
        {
            // Builds the controls declared in the paired XAML; without this call the page has no
            // content.
            InitializeComponent();
        }
    }
}
