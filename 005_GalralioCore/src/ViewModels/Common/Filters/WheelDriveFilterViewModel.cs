/*
 * A multi-select wheel drive filter, filled from the dictionary's drive list. It copies the
 * selected ids to and from the model's DriveList and compares the two.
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
    public class WheelDriveFilterViewModel : ConstantModelItemsFilterItemViewModel, IFilterViewModel
    {
        private readonly IDictionaryManager _dictionaryManager;

        public WheelDriveFilterViewModel(IDictionaryManager dictionaryManager, string title,
            string placeholder = null, Func<Task> tap = null, IObservable<bool> canExecute = null) : base(title, placeholder,
            tap, canExecute)
        {
            _dictionaryManager = dictionaryManager;
            var drives = _dictionaryManager.Drives.Data;
            // If the drive list is not loaded, the constructor returns and the filter has no
            // items.
            if (drives == null) return;

            SetItems(drives);
        }

        #region IFilter

        public Task FillFromAsync(FilterModelDto filterModel, CancellationToken cancellationToken = default)
        {
            if (filterModel == null) return Task.CompletedTask;
            // The model's DriveList is applied as the selection. The two false flags are the
            // base's options.
            SetSelectedItems(filterModel.DriveList, false, false);

            return Task.CompletedTask;
        }

        public void FillTo(FilterModelDto filterModel)
        {
            if (filterModel == null) return;

            filterModel.DriveList = SelectedItems.VerifyToIdsArray();
        }

        /// <summary>
        /// A null model counts as different. Otherwise DriveList is compared with the selected ids.
        /// </summary>
        public bool IsFilterTheSame(FilterModelDto filterModel) =>
            filterModel != null && filterModel.DriveList.Compare(SelectedItems.VerifyToIdsArray());

        #endregion
    }
}
