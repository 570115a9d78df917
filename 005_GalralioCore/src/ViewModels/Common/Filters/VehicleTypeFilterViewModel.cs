/*
 * A single-choice toggle filter of vehicle type, built from the given items. It maps the selected
 * item's id to and from the model's TransportType.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.ViewModels.Controls;

namespace Galralio.Core.ViewModels.Common.Filters
{
    public class VehicleTypeFilterViewModel : ToggleControlConstantModelViewModel, IFilterViewModel
    {
        public VehicleTypeFilterViewModel(string title, string defaultTitle,
            IEnumerable<ConstantModelDto> items) : base(title,
            defaultTitle, items, null)
        {
        }

        #region IFilter

        public Task FillFromAsync(FilterModelDto filterModel, CancellationToken cancellationToken = default)
        {
            if (filterModel == null) return Task.CompletedTask;
            // The model's TransportType is passed as-is to SetSelectedItem, which the base
            // resolves.
            SetSelectedItem(filterModel.TransportType);

            return Task.CompletedTask;
        }

        public void FillTo(FilterModelDto filterModel)
        {
            if (filterModel == null) return;
            // When no item is chosen, the id is null and TransportType is cleared.
            filterModel.TransportType = SelectedItem.Item?.Id;
        }

        /// <summary>
        /// A null model counts as different. A null selected id equals a null TransportType, so
        /// "nothing chosen" matches an unset model.
        /// </summary>
        public bool IsFilterTheSame(FilterModelDto filterModel) =>
            filterModel != null && SelectedItem.Item?.Id == filterModel.TransportType;

        #endregion
    }
}
