using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Market.Filter;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Market.Filter
{
    [PagePresentation(typeof(MarketFilterPageViewModel), new string[] { })]
    public partial class MarketFilterPage : ToolbarContentPage<MarketFilterPageViewModel>
    {
    }
}
