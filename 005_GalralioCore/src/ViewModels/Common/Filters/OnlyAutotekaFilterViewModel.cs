/*
 * Filter for the "only ads with Autoteka" flag, keeping no state of its own. The flag lives on the
 * IAutotekaFilterDescriptionViewModel given to the constructor. The methods copy it to and from
 * the OnlyAutoteka field of both FilterModelDto and GetMarketRequestParametersDto. ClearCommand
 * resets the flag to false.
 */
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Dto.Market;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Common.Filters
{
    public class OnlyAutotekaFilterViewModel : IFilterViewModel, IFilterMarketViewModel
    {
        /// <summary>
        /// Holds the shared flag. It is dereferenced by every method without a null check.
        /// </summary>
        private readonly IAutotekaFilterDescriptionViewModel _baseFilterPageViewModel;

        public OnlyAutotekaFilterViewModel(
            IAutotekaFilterDescriptionViewModel baseFilterPageViewModel)
        {
            _baseFilterPageViewModel = baseFilterPageViewModel;

            ClearCommand = DebounceReactiveCommand.Create(Clear,
                                                          null,
                                                          null,
                                                          500);
        }

        public ICommand ClearCommand { get; }

        public Task FillFromAsync(FilterModelDto filterModel,
                                  CancellationToken cancellationToken = default)
        {
            if (filterModel == null)
            {
                return Task.CompletedTask;
            }
            // A null OnlyAutoteka reads as false, so a missing value switches the flag off.
            _baseFilterPageViewModel.IsOnlyAdsWithAutoteka = filterModel.OnlyAutoteka.HasValue && filterModel.OnlyAutoteka.Value;
            return Task.CompletedTask;
        }

        public void FillTo(FilterModelDto filterModel)
        {
            if (filterModel == null)
            {
                return;
            }
            filterModel.OnlyAutoteka = _baseFilterPageViewModel.IsOnlyAdsWithAutoteka;
        }

        public bool IsFilterTheSame(FilterModelDto filterModel)
        {
            if (filterModel == null)
            {
                return false;
            }
            // This compares a bool with a bool?, so a null OnlyAutoteka never equals the flag. A
            // DTO without a value is therefore reported as different even when the flag is false.
            if (_baseFilterPageViewModel.IsOnlyAdsWithAutoteka != filterModel.OnlyAutoteka)
            {
                return false;
            }
            return true;
        }

        public void FillTo(GetMarketRequestParametersDto filterModel)
        {
            if (filterModel == null)
            {
                return;
            }
            // Writes the flag unconditionally, so the request carries true or false and never
            // null.
            filterModel.OnlyAutoteka = _baseFilterPageViewModel.IsOnlyAdsWithAutoteka;
        }

        public Task FillFromAsync(GetMarketRequestParametersDto filterModel,
                                  CancellationToken cancellationToken = default)
        {
            if (filterModel == null)
            {
                return Task.CompletedTask;
            }
            // Same rule as the FilterModelDto overload: null reads as false.
            _baseFilterPageViewModel.IsOnlyAdsWithAutoteka = filterModel.OnlyAutoteka.HasValue && filterModel.OnlyAutoteka.Value;
            return Task.CompletedTask;
        }

        public bool IsFilterTheSame(GetMarketRequestParametersDto filterModel)
        {
            if (filterModel == null)
            {
                return false;
            }
            // Same lifted comparison as above: a null OnlyAutoteka always counts as different.
            if (_baseFilterPageViewModel.IsOnlyAdsWithAutoteka != filterModel.OnlyAutoteka)
            {
                return false;
            }
            return true;
        }

        private void Clear()
        {
            _baseFilterPageViewModel.IsOnlyAdsWithAutoteka = false;
        }
    }
}
