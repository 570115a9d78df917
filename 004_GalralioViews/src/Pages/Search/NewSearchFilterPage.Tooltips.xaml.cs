/*
 * Declares the page's ShowTooltips bindable property and three handlers, each of which scrolls one
 * filter element (the price deviation label, the seller type label or the Autoteka grid) to the
 * centre of the page's scroll view. Each handler awaits the scroll, so it finishes only when the
 * scroll task does.
 */
using System.Threading.Tasks;
using Galralio.Core.Models.RestResponses.Common;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Extensions.Forms;
using Galralio.Views.Base;
using ReactiveUI;
using Splat;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search
{
    public partial class NewSearchFilterPage : ToolbarContentPage<NewSearchFilterPageViewModel>
    {
        /// <summary>
        /// This is a one-way bool property that defaults to false. The factory is given a selector
        /// that picks the page's UpdateCurrentHighlight member.
        /// </summary>
        public static readonly BindableProperty ShowTooltipsProperty = BindableObjectExtensions.Create<bool, NewSearchFilterPage>(
            nameof(ShowTooltips),
            (NewSearchFilterPage c) => c.UpdateCurrentHighlight, default(bool), BindingMode.OneWay
        );

        /// <summary>
        /// This uses the same scroll call as the two handlers below. Only the target element
        /// differs.
        /// </summary>
        private async Task OnPriceDeviationLabelTap()
        {
            await ScrollView.ScrollToAsync(PriceDeviationLabel, ScrollToPosition.Center, 250);
        }

        private async Task OnSellerTypeLabelClick()
        {
            await ScrollView.ScrollToAsync(SellerTypeLabel, ScrollToPosition.Center, 250);
        }

        private async Task OnAutotekaGridClick()
        {
            await ScrollView.ScrollToAsync(AutotekaGrid, ScrollToPosition.Center, 250);
        }
    }
}
