/*
 * A multi-select filter of seller types, filled from the dictionary manager's cached list. It
 * copies the selected ids to and from the model's SellerTypeList and compares the two.
 */
using System;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Models.Dto.Search;

namespace Galralio.Core.ViewModels.Common.Filters
{
    public class SellerTypeFilterViewModel : ConstantModelItemsFilterItemViewModel, IFilterViewModel
    {
        private readonly IDictionaryManager _dictionaryManager;

        public SellerTypeFilterViewModel(IDictionaryManager dictionaryManager, string title,
            string placeholder = null, Func<Task> tap = null, IObservable<bool> canExecute = null) : base(title, placeholder,
            tap, canExecute)
        {
            _dictionaryManager = dictionaryManager;
            var sellerTypes = _dictionaryManager.SellerTypes.Data;
            // If the dictionary has no data yet, the constructor returns without calling SetItems,
            // and the filter starts with no items.
            if (sellerTypes == null) return;

            SetItems(sellerTypes);
        }

        public FilterActionsViewModel FilterActionsViewModel { get; set; }

        #region IFilter

        public Task FillFromAsync(FilterModelDto filterModel, CancellationToken cancellationToken = default)
        {
            if (filterModel == null) return Task.CompletedTask;
            SetSelectedItems(filterModel.SellerTypeList, false, false);

            return Task.CompletedTask;
        }

        public void FillTo(FilterModelDto filterModel)
        {
            if (filterModel == null) return;

            // VerifyToIdsArray turns the current selection into the id array stored on the model.
            filterModel.SellerTypeList = SelectedItems.VerifyToIdsArray();
        }

        /// <summary>
        /// A null model counts as different. Otherwise the stored list is compared with the
        /// selected ids through the Compare extension.
        /// </summary>
        public bool IsFilterTheSame(FilterModelDto filterModel) =>
            filterModel != null
            && filterModel.SellerTypeList.Compare(SelectedItems.VerifyToIdsArray());

        #endregion
    }
}
