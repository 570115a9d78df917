/*
 * Code-behind page linked by its attribute to MarketResultPageViewModel and a deep link constant.
 */
namespace Galralio.Views.Pages.Market;

using Base;
using Core.Common.RxHelpers;
using Core.ViewModels.Base;
using Core.ViewModels.Market;
using Core.Common;
using Core.Navigation.Attributes;

[PagePresentation(typeof(MarketResultPageViewModel), Constants.DeepLinks.MarketResult)]
public partial class MarketResultPage
{
	public MarketResultPage()
		: base(false)
	{
		// Builds the markup-defined UI, so named elements stay unset until this runs.
		this.InitializeComponent();
	}
}
