/*
 * Lets the user pick body types from the dictionary manager's BodyTypes list and maps the selected
 * ids to and from the BodyTypeList field of a FilterModelDto. Besides filling and comparing, it
 * implements Update, which refreshes the items using the body types the filter dictionary reports
 * for the current model.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Dto.Search;

namespace Galralio.Core.ViewModels.Common.Filters
{
    public class BodyTypeFilterViewModel : ConstantModelItemsFilterItemViewModel, IFilterViewModel, IFilterWithDictionary
    {
        private readonly IDictionaryManager _dictionaryManager;

        public BodyTypeFilterViewModel(IDictionaryManager dictionaryManager,
                                       string title,
                                       string? placeholder = default,
                                       Func<Task>? tap = null,
                                       IObservable<bool>? canExecute = null) : base(title, placeholder, tap, canExecute)
        {
            _dictionaryManager = dictionaryManager;

            var constantModels = _dictionaryManager.BodyTypes.Data;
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

            SetSelectedItems(filterModel.BodyTypeList);
            return Task.CompletedTask;
        }

        public void FillTo(FilterModelDto filterModel)
        {
            if (filterModel is null)
            {
                return;
            }

            // The selected items are turned into an id array, which replaces the model's
            // BodyTypeList.
            filterModel.BodyTypeList = SelectedItems.VerifyToIdsArray();
        }

        public bool IsFilterTheSame(FilterModelDto filterModel)
        {
            if (filterModel is null)
            {
                return false;
            }

            // A null model never matches; otherwise the stored list is compared with the ids
            // currently selected.
            return filterModel.BodyTypeList.Compare(SelectedItems.VerifyToIdsArray());
        }

        /// <summary>
        /// Does nothing if either argument or the dictionary data is null; otherwise the base
        /// method gets the model's chosen ids, the full list and the dictionary's body types.
        /// </summary>
        public void Update(FilterDictionaryModelDto filterDictionary, FilterModelDto filterModel)
        {
            if (filterDictionary is null)
                return;

            if (filterModel is null)
                return;

            var constantModels = _dictionaryManager.BodyTypes.Data;
            if (constantModels is null)
                return;

            UpdateConstantModelItemsWithAvailableItems(filterModel.BodyTypeList,
                                                       constantModels,
                                                       filterDictionary.BodyTypes);
        }
    }
}
