/*
 * Overlay for choosing which check types filter the checks history. UpdateData shows only the
 * types on offer and pre-ticks those already selected. ApplyCommand returns the ticked types as
 * the overlay's result and then closes it.
 */
using System;
using System.Linq;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Checks.Car
{
    public class ChecksHistoryFilterOverlayVm : BaseOverlayVm<ChecksHistoryFilterNavigationParameter, ChecksType[]>
    {
        public ChecksHistoryFilterOverlayVm()
        {
            // A fixed set of four items; their order here is the order of the types in the result
            // array.
            Items = new[]
            {
                new CheckFilterItemVm(ChecksType.AutotekaLite),
                new CheckFilterItemVm(ChecksType.Autoteka),
                new CheckFilterItemVm(ChecksType.Galralio),
                new CheckFilterItemVm(ChecksType.Avtocod)
            };

            ApplyCommand = this.CreateCommandFromAction(
                () =>
                {
                    // The result is set before Hide, so it is in place when the overlay closes.
                    SetResult(
                        Items
                        .Where(x => x.IsChecked)
                        .Select(x => x.ChecksType)
                        .ToArray());
                    Hide();
                });
        }

        public CheckFilterItemVm[] Items { get; }

        public ReactiveUI.ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit> ApplyCommand { get; }

        public override void UpdateData(ChecksHistoryFilterNavigationParameter parameter)
        {
            // If either array is missing, the items keep their current visibility and ticks.
            if (parameter?.Data == null
                || parameter?.AvailableTypes == null)
            {
                return;
            }

            foreach (var item in Items)
            {
                item.IsVisible = parameter.AvailableTypes.Contains(item.ChecksType);
                // A selected type that is not available gets unticked. For example, Data
                // [Autoteka, Avtocod] with AvailableTypes [Autoteka] leaves only Autoteka ticked,
                // so hidden types cannot reach the result.
                item.IsChecked = parameter.Data.Contains(item.ChecksType) && item.IsVisible;
            }
        }
    }
}
