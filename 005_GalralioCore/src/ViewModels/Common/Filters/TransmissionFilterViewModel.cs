/*
 * A multi-select transmission filter, filled from the dictionary manager. It maps its selection to
 * the model's TransmissionList. Through Update, it can also narrow its items to the transmissions
 * a filter dictionary reports as available.
 */
using System;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Dto.Search;

namespace Galralio.Core.ViewModels.Common.Filters
{
    public class TransmissionFilterViewModel : ConstantModelItemsFilterItemViewModel, IFilterViewModel,
        IFilterWithDictionary
    {
        private readonly IDictionaryManager _dictionaryManager;

        public TransmissionFilterViewModel(IDictionaryManager dictionaryManager, string title,
            string placeholder = null, Func<Task> tap = null, IObservable<bool> canExecute = null) : base(title, placeholder,
            tap, canExecute)
        {
            _dictionaryManager = dictionaryManager;
            var transmissions = _dictionaryManager.Transmissions.Data;
            // If the dictionary has no transmissions yet, the constructor returns and the filter
            // starts empty.
            if (transmissions == null) return;

            SetItems(transmissions);
        }

        #region IFilter

        public Task FillFromAsync(FilterModelDto filterModel, CancellationToken cancellationToken = default)
        {
            if (filterModel == null) return Task.CompletedTask;
            SetSelectedItems(filterModel.TransmissionList, false, false);

            return Task.CompletedTask;
        }

        public void FillTo(FilterModelDto filterModel)
        {
            if (filterModel == null) return;

            filterModel.TransmissionList = SelectedItems.VerifyToIdsArray();
        }

        /// <summary>
        /// A null model counts as different. Otherwise the model's list is compared with the
        /// selected ids.
        /// </summary>
        public bool IsFilterTheSame(FilterModelDto filterModel) =>
            filterModel != null &&
            filterModel.TransmissionList.Compare(SelectedItems.VerifyToIdsArray());

        #endregion

        /// <summary>
        /// Update does nothing when either argument is null or the dictionary has no data.
        /// Otherwise it hands the base three things: the model's current selection, the full
        /// transmission list, and the transmissions the filter dictionary reports.
        /// </summary>
        public void Update(FilterDictionaryModelDto filterDictionary, FilterModelDto filterModel)
        {
            if (filterDictionary == null) return;
            if (filterModel == null) return;

            var constants = _dictionaryManager.Transmissions.Data;
            if (constants == null) return;

            UpdateConstantModelItemsWithAvailableItems(filterModel.TransmissionList, constants,
                filterDictionary.Transmissions);
        }
    }
}
