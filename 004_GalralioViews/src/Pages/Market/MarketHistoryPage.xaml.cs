/*
 * A Xamarin.Forms page for market history, built from compiled XAML and tied by attribute to
 * MarketHistoryPageViewModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Galralio.Views.Base;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Market;
using Galralio.Views.Toolbar;

namespace Galralio.Views.Pages.Market
{
    [PagePresentation(typeof(MarketHistoryPageViewModel))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MarketHistoryPage : ToolbarContentPage<MarketHistoryPageViewModel>
    {
        public MarketHistoryPage() : base(false)
		{
            // Builds the controls declared in this page's XAML, after the base constructor has
            // run.
            InitializeComponent();
		}
	}
}
