/*
 * Lets the user pick body colours from the dictionary manager's BodyColors list and maps the
 * selected ids to and from the ColorList field of a FilterModelDto. The item list is loaded once
 * in the constructor.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Models.Dto.Search;

namespace Galralio.Core.ViewModels.Common.Filters
{
    public class BodyColorFilterViewModel : ConstantModelItemsFilterItemViewModel, IFilterViewModel
    {
        private readonly IDictionaryManager _dictionaryManager;
        public BodyColorFilterViewModel(IDictionaryManager dictionaryManager,
                                        string title,
                                        string? placeholder = default,
                                        Func<Task>? tap = null,
                                        IObservable<bool>? canExecute = null) : base(title, placeholder, tap, canExecute)
        {
            _dictionaryManager = dictionaryManager;

            var constantModels = _dictionaryManager.BodyColors.Data;
            // When the dictionary has no data yet, the row is left without items.
            if (constantModels is null)
                return;

            SetItems(constantModels);
        }

        public Task FillFromAsync(FilterModelDto filterModel, CancellationToken cancellationToken = default)
        {
            if (filterModel is null)
            {
                return Task.CompletedTask;
            }

            SetSelectedItems(filterModel.ColorList);
            return Task.CompletedTask;
        }

        public void FillTo(FilterModelDto filterModel)
        {
            if (filterModel is null)
            {
                return;
            }

            // The selected items are turned into an id array, which replaces the model's
            // ColorList.
            filterModel.ColorList = SelectedItems.VerifyToIdsArray();
        }

        public bool IsFilterTheSame(FilterModelDto filterModel)
        {
            if (filterModel is null)
            {
                return false;
            }

            // A null model never matches; otherwise the stored list is compared with the ids
            // currently selected.
            return filterModel.ColorList.Compare(SelectedItems.VerifyToIdsArray());
        }
    }
}
