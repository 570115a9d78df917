using System;
using System.Drawing;
using System.Reactive;
using System.Threading.Tasks;
using Galralio.Core.Common;
using Galralio.Core.Extensions;
using Galralio.Core.Models.RestResponses.Garage.ProfitsByMonths;
using Galralio.Core.ViewModels.Base.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Garage.Items
{
    /// <summary>
    /// One month bar of the profit chart: its figures, the bar height scaled against the largest
    /// profit, and the colours that show whether it is selected.
    /// </summary>
    public class CarProfitItem : BaseItemViewModel
    {
        /// <summary>
        /// Height of the bar of the largest profit.
        /// </summary>
        private const double MaxBarHeight = 120;

        public CarProfitItem(GarageCarProfitByMonthDto dto, int maxProfit, Func<CarProfitItem, Task> select)
        {
            Model = dto;
            Month = dto.Date.ToString("MMMM")[..3];
            TotalCosts = dto.TotalCosts.ToPrice();
            ProfitAmount = dto.ProfitAmount.ToPrice();
            SoldCars = dto.SoldCars.ToString();
            // Losses and an empty maximum draw no bar.
            ProfitAmountHeight = maxProfit > 0 && dto.ProfitAmount > 0
                ? MaxBarHeight * Math.Min(dto.ProfitAmount, maxProfit) / maxProfit
                : 0;
            SelectColor = CoreColors.BgControlCheckDisabled;
            SelectMonthColor = CoreColors.TextSecondary;
            SelectBorderColor = Color.Transparent;
            SelectItemCommand = this.CreateCommandFromTask(() => select?.Invoke(this) ?? Task.CompletedTask);
        }

        public GarageCarProfitByMonthDto Model { get; }

        public string Month { get; }

        public string TotalCosts { get; }

        public string ProfitAmount { get; }

        public string SoldCars { get; }

        public double ProfitAmountHeight { get; }

        [Reactive] public Color SelectColor { get; set; }

        [Reactive] public Color SelectMonthColor { get; set; }

        [Reactive] public Color SelectBorderColor { get; set; }

        public ReactiveCommand<Unit, Unit> SelectItemCommand { get; }
    }
}
