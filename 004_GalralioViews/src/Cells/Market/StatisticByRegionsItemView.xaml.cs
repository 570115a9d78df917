/*
 * Grid cell for market statistics by region that, whenever its binding context changes, keeps the
 * market result view model and exposes that model's region-market command.
 */
using Galralio.Core.ViewModels.Market;
using System.Windows.Input;
using Xamarin.Forms;

namespace Galralio.Views.Cells.Market
{
    public partial class StatisticByRegionsItemView : Grid
    {
        private MarketResultPageViewModel _viewModel;

        public ICommand ShowRegionMarketCommand { get; set; }

        public StatisticByRegionsItemView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Any other context, null included, clears the stored view model and returns early.
            if (BindingContext is not MarketResultPageViewModel viewModel)
            {
                _viewModel = null;
                return;
            }
            _viewModel = viewModel;

            ShowRegionMarketCommand = _viewModel.ShowRegionMarketCommand;
        }
    }
}
