/*
 * Refreshes the price deviation page's visible data on the main thread and turns a deviation value
 * into a graph size fraction centred on 0.5.
 */
using System.CodeDom.Compiler;
using System.Reactive.Linq;
using Galralio.Views.Base;
using Galralio.Core.ViewModels.Search.Filter;
using ReactiveUI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Galralio.Core.Navigation.Attributes;

namespace Galralio.Views.Pages.Search.Filter {

	/// <summary>
	/// Select price deviation page.
	/// </summary>
	public partial class SelectPriceDeviationPage : ToolbarContentPage<SelectPriceDeviationPageViewModel> {

		private void UpdateDateOnChangedCommand(SelectPriceDeviationPageViewModel viewModel) {
			// The view model argument is unused; the refresh is queued on the main thread, where
			// view updates must run.
			Device.BeginInvokeOnMainThread(UpdateVisibleData);
		}

		private double CalculateGraphicViewSize(double? value, bool isFrom) {
			if (!value.HasValue) {
				// With no value, the lower bound takes the whole start (0) and the upper bound the
				// whole end (1).
				return isFrom ? 0 : 1;
			}

			if (value.HasValue && value.Value == 0) {
				return 0.5;
			}

			var maxValue = (double)this.ViewModel.MaxValue;

			var to0to1 = value.Value / maxValue;
			// A value equal to MaxValue gives 1; for example, 50 of 100 gives 0.5 + 0.5 × 0.5 =
			// 0.75.
			var to0half1half = 0.5f + 0.5 * to0to1;
			return to0half1half;
		}
    }
}
