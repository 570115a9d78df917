/*
 * Turns one garage car record into ready-made display strings and colours in the constructor, and
 * exposes open and sold commands that hand the item back to callbacks supplied by the creator. The
 * parent list decides what opening or selling a car does. The item only forwards itself to those
 * callbacks.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Common;
using Galralio.Core.Extensions;
using Galralio.Core.Models.RestResponses.Garage;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Garage.Items
{
    public class GarageCarItem : BaseViewModel
    {
        /// <summary>
        /// Callback run by SoldCommand with this item as its argument.
        /// </summary>
        private readonly Func<GarageCarItem, Task> _carSoldAction;

        private readonly Func<GarageCarItem, Task> _carOpenAction;

        public GarageCarItem(GarageCarItemDto dto, bool isSold, Func<GarageCarItem, Task> carSoldAction, Func<GarageCarItem, Task> carOpenAction)
        {
            _carSoldAction = carSoldAction;
            _carOpenAction = carOpenAction;

            Dto = dto;

            // Negative-signed prices fall back to a fixed placeholder text when ToPrice yields
            // null; sale price falls back to empty instead.
            BuyoutPrice = dto.PurchasePrice.ToPrice(sign: SignOptions.Negative) ?? "Не указана";
            SalePrice = dto.SalePrice.ToPrice(sign: SignOptions.Negative) ?? string.Empty;
            Expenses = dto.TotalCost.ToPrice(sign: SignOptions.Negative) ?? "Не указаны";

            IsSold = isSold;

            Income = dto.ProfitAmount.ToPrice(sign: SignOptions.None) ?? string.Empty;

            // Only a strictly positive profit counts as gain: ProfitAmount 0 or below selects the
            // loss label and the danger colour.
            IncomeText = dto.ProfitAmount > 0 ? "прибыль:" : "убыток:";
            IncomeColor = dto.ProfitAmount > 0 ? CoreColors.TextSuccess : CoreColors.TextDanger;
            SellingPeriod = dto.DaysOnSale.ToString() ?? string.Empty;

            // A null or single-space name gives an empty string; otherwise the year is appended
            // only when present, e.g. Name "Sedan", Year 2015 gives "Sedan, 2015".
            Name = dto.Name == null || dto.Name == " " ? string.Empty : dto.Year == null ? dto.Name : $"{dto.Name}, {dto.Year}";

            // Both commands are created once here, so the callbacks must already be assigned
            // above.
            OpenCommand = this.CreateCommandFromTask(OpenAsync);
            SoldCommand = this.CreateCommandFromTask(SoldAsync);
        }

        public ICommand SoldCommand { get; }

        public ICommand OpenCommand { get; }

        public GarageCarItemDto Dto { get; }

        public string BuyoutPrice { get; }

        public string SalePrice { get; }

        public string Expenses { get; }

        public bool IsSold { get; }

        public string IncomeText { get; }

        public string Income { get; }

        public Color? IncomeColor { get; }

        public string SellingPeriod { get; }

        public string Name { get; }

        private Task OpenAsync() => _carOpenAction.Invoke(this);

        private Task SoldAsync() => _carSoldAction.Invoke(this);
    }
}
