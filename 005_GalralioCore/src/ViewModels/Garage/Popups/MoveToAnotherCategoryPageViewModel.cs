/*
 * Popup that lets the user pick another expense category to move an item to. UpdateData builds one
 * selectable item per labelled cost of the passed car, leaving out the passed category name. Each
 * item reports clicks to SelectionChanged, which marks the clicked label selected and mirrors it
 * in SelectedCategory. Pressing the button returns the chosen category name, or closes without a
 * result when nothing is selected.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters.Garage;
using Galralio.Core.Navigation.Results.Garage;
using Galralio.Core.ViewModels.Common;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Garage.Popups
{
    public class MoveToAnotherCategoryPageViewModel : BaseExpensePopupViewModel<
        MoveToAnotherCategoryPageNavigationParameter, MoveToAnotherCategoryPageViewModelResult>
    {
        private MoveToAnotherCategoryPageNavigationParameter _parameter;

        public MoveToAnotherCategoryPageViewModel()
        {
            Categories = new ObservableCollection<SelectableItemVm<string>>();
            ButtonCommand = this.CreateCommandFromTask(ButtonAsync);
        }

        [Reactive]
        public string InputTextPlaceholder { get; private set; }

        [Reactive]
        public ObservableCollection<SelectableItemVm<string>> Categories { get; private set; }

        [Reactive]
        public SelectableItemVm<string> SelectedCategory { get; set; }

        public override void UpdateData(MoveToAnotherCategoryPageNavigationParameter parameter)
        {
            _parameter = parameter;
            ButtonText = "Переместить";
            Title = "Выберите, куда переместить";
            InputTextPlaceholder = "Сумма, ₽";

            var garageCar = parameter?.GarageCar;
            // Without a car the categories list keeps its previous contents, since it is only
            // replaced after this check.
            if (garageCar == null)
            {
                return;
            }

            Categories = new ObservableCollection<SelectableItemVm<string>>(
                ProduceItems(garageCar, parameter.CategoryName)
            );
        }

        private IEnumerable<SelectableItemVm<string>> ProduceItems(Models.Dto.Garage.GarageCar garageCar, string name)
        {
            var allCosts = garageCar?.Expenses?.AllCosts;
            if (allCosts == null)
            {
                yield break;
            }

            foreach (var c in allCosts)
            {
                // Costs without a label and the cost matching the passed category name are
                // skipped; duplicate labels each yield their own item.
                if (c.Label == null || c.Label == name)
                {
                    continue;
                }

                yield return new SelectableItemVm<string>(
                    c.Label, c.Label, SelectionChanged, true);
            }
        }

        private Task SelectionChanged(SelectableItemVm<string> item)
        {
            SelectedCategory = null;
            foreach (var category in Categories)
            {
                // Matching by display name means every item sharing the clicked label is selected,
                // and SelectedCategory ends up as the last of them.
                category.IsSelected = category.DisplayName == item.DisplayName;
                if (category.IsSelected)
                {
                    SelectedCategory = category;
                }
            }

            return Task.CompletedTask;
        }

        private Task ButtonAsync()
        {
            // With no selection the popup closes without setting a result.
            if (SelectedCategory == null)
            {
                return HideAsync();
            }

            var result = new MoveToAnotherCategoryPageViewModelResult
            {
                CategoryName = SelectedCategory?.DisplayName
            };
            SetResult(result);
            return HideAsync();
        }
    }
}
