/*
 * Runs the filter page's tooltip walkthrough one at a time. The first three tooltips scroll the
 * page to their sections, and the fourth depends on whether a trial tariff can be applied. It then
 * awaits the view model's display and marks the tooltips completed.
 */
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using Galralio.Core.Common.Utils;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Extensions.Forms;
using Galralio.Views.Base;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Search
{
    [PagePresentation(typeof(NewSearchFilterPageViewModel))]
    public partial class NewSearchFilterPage : ToolbarContentPage<NewSearchFilterPageViewModel>
    {
        async Task ShowTooltips()
        {
            // Stops a second walkthrough from starting while one is still being awaited.
            if (_showingTooltips) return;

            _showingTooltips = true;

            // Read once, so the last tooltip's text and the later offer use the same value.
            var showApply = ViewModel.CanApplyTrialTariff;

            var tooltips = TooltipUtils.FilterTooltips;
            tooltips[0].NextCommand = new AsyncRelayCommand(async () =>
            {
                await ScrollView.ScrollToAsync(PriceDeviationLabel, ScrollToPosition.Center, 250);
            });

            tooltips[1].NextCommand = new AsyncRelayCommand(async () =>
            {
                await ScrollView.ScrollToAsync(SellerTypeLabel, ScrollToPosition.Center, 250);
            });

            tooltips[2].NextCommand = new AsyncRelayCommand(async () =>
            {
                await ScrollView.ScrollToAsync(AutotekaGrid, ScrollToPosition.Center, 250);
            });

            tooltips[3].NextText = showApply ? "Попробовать бесплатно" : "К фильтрации";
            // With no trial offer, the last tooltip reports analytics index 5.
            if (!showApply)
                tooltips[3].AnalyticsIndex = 5;

            var result = await ViewModel.ShowTooltipsAsync(tooltips);

            ViewModel.SetTooltipsCompleted();
            ViewModel.TooltipsAvailable = false;
            _showingTooltips = false;

            // The free tariff is offered only when the walkthrough returned true and a trial was
            // available.
            if (result && showApply)
                await ViewModel.ShowFreeBusinessTariffAsync();
        }
    }
}
