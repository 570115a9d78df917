/*
 * Runs the garage tooltip tour one run at a time. It scrolls to the mark-as-sold button, sets the
 * first tooltip's next step to re-center that button, and passes the tooltips to the view model.
 */
using CommunityToolkit.Mvvm.Input;
using Galralio.Core.Common.Utils;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Auction;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Garage;
using Galralio.Extensions.Forms;
using Galralio.Views.Base;
using ReactiveUI;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Garage
{
    /// <summary>
    /// Карточка автомобиля.
    /// </summary>
    public partial class MyCarPage : TransparentToolbarContentPage<MyCarPageViewModel>
    {
        private async Task ShowTooltipsAsync()
        {
            // The flag stops a second run from starting while one is in progress.
            if (_showingTooltips || ViewModel is null) return;
            _showingTooltips = true;

            // Scrolls without animation so the button is on screen before any tooltip appears.
            await ScrollView.ScrollToAsync(MarkAsSoldHButton, ScrollToPosition.End, animated: false);

            var tooltipViewModels = TooltipUtils.GarageTooltips;
            var firstTooltip = tooltipViewModels.FirstOrDefault();
            if (firstTooltip is not null)
            {
                // команду для первого tooltip задаём прокрутку
                firstTooltip.NextCommand = new AsyncRelayCommand(async () =>
                {
                    await ScrollView.ScrollToAsync(MarkAsSoldHButton, ScrollToPosition.Center);
                });

                // Awaited so the tour is marked completed only after the view model's sequence
                // returns.
                await ViewModel.ShowTooltipsAsync(tooltipViewModels);

                ViewModel.SetTooltipsCompleted();
                ViewModel.TooltipsAvailable = false;
                _showingTooltips = false;
            }
        }
    }
}
