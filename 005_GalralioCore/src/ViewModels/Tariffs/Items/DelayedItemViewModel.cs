/*
 * Wraps a NewTariffModel as a deselectable list item that shows the tariff name upper-cased and a
 * separate text with the duration in days and the formatted price.
 */
using Galralio.Core.Extensions;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.ViewModels.Common;
using System;
using System.Threading.Tasks;

namespace Galralio.Core.ViewModels.Tariffs.Items
{
    public class DelayedItemViewModel : SelectableItemVm<NewTariffModel>
    {
        #region Constructors

        public DelayedItemViewModel(NewTariffModel item, Func<SelectableItemVm<NewTariffModel>, Task> func = null,
            bool isSelected = false) : base(item, item.Name, func, true)
        {
            CanDeselect = true;
            // If Duration does not parse, duration stays TimeSpan.Zero and the text reads 0 days;
            // for example "30.00:00:00" gives 30 days.
            TimeSpan.TryParse(item.Duration, out var duration);
            // A null model name gives a null TariffName rather than an exception.
            TariffName = item.Name?.ToUpper();
            DisplayName = $" на {duration.Days} дней - {item.Price.ToPrice(SignOptions.None, true)}";
            IsSelected = isSelected;
        }

        #endregion

        public override string DisplayName { get; }
        public string TariffName { get; }
    }
}
