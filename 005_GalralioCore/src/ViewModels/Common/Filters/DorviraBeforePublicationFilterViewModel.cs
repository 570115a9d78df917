/*
 * Maps the page view model's EnableOnlyDelay switch to the nullable OnlyDelay field of a
 * FilterModelDto. It keeps no state of its own: every read and write goes to the page passed in,
 * and the clear command is also created through that page.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.ViewModels.Search.Base;

namespace Galralio.Core.ViewModels.Common.Filters
{
    public class DorviraBeforePublicationFilterViewModel : IFilterViewModel
    {
        private readonly BaseFilterPageViewModel _baseFilterPageViewModel;

        public ICommand ClearCommand { get; }

        public DorviraBeforePublicationFilterViewModel(BaseFilterPageViewModel baseFilterPageViewModel)
        {
            _baseFilterPageViewModel = baseFilterPageViewModel;
            ClearCommand = _baseFilterPageViewModel.CreateCommandFromAction(Clear, debounceMs: 0);
        }

        public Task FillFromAsync(FilterModelDto filterModel, CancellationToken cancellationToken = default)
        {
            if (filterModel is null)
            {
                return Task.CompletedTask;
            }

            // A null OnlyDelay counts as false.
            _baseFilterPageViewModel.EnableOnlyDelay = filterModel.OnlyDelay == true;
            return Task.CompletedTask;
        }

        public void FillTo(FilterModelDto filterModel)
        {
            if (filterModel is null)
            {
                return;
            }

            // Always writes true or false, never null.
            filterModel.OnlyDelay = _baseFilterPageViewModel.EnableOnlyDelay;
        }

        public bool IsFilterTheSame(FilterModelDto filterModel)
        {
            if (filterModel is null)
            {
                return false;
            }

            // This compares a bool with a bool?, so a model whose OnlyDelay is null never matches,
            // even when the switch is off.
            if (_baseFilterPageViewModel.EnableOnlyDelay != filterModel.OnlyDelay)
            {
                return false;
            }

            return true;
        }

        private void Clear()
        {
            _baseFilterPageViewModel.EnableOnlyDelay = false;
        }
    }
}
