using System;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Views.Base;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Search.Filter
{
    public partial class SelectPriceDeviationPage : ToolbarContentPage<SelectPriceDeviationPageViewModel>
    {
        /// <summary>
        /// Draws the chosen deviation range on the graph: the market price sits in the middle, the
        /// range runs from the "from" bound to the "to" bound (an unset bound reaches the edge).
        /// </summary>
        private void UpdateVisibleData()
        {
            if (ViewModel is null)
                return;

            var from = CalculateGraphicViewSize(ViewModel.FromValue, true);
            var to = CalculateGraphicViewSize(ViewModel.ToValue, false);

            var left = Math.Max(0, Math.Min(from, to));
            var right = Math.Min(1, Math.Max(from, to));
            var width = right - left;

            // A proportional X places the view's left edge at X * (layout width - view width).
            var x = width >= 1 ? 0 : left / (1 - width);

            AbsoluteLayout.SetLayoutBounds(SelectedRange, new Rectangle(x, 0.5, width, 4));
        }
    }
}
