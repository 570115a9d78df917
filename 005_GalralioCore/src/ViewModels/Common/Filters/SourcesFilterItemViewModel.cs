/*
 * A multi-select filter of listing sources, filled from the dictionary's extern sources. It reads
 * and writes source ids on both a search filter model and a market request. It also swaps its
 * placeholder when nothing or everything is selected, and it raises ItemCleared after a clear.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Market;
using Galralio.Core.Models.Dto.Search;
using ReactiveUI;

namespace Galralio.Core.ViewModels.Common.Filters
{
    public class SourcesFilterItemViewModel : ConstantModelItemsFilterItemViewModel, IFilterViewModel, IFilterMarketViewModel
    {
        /// <summary>
        /// This event is raised after the base Clear has run, so subscribers already see an empty
        /// selection.
        /// </summary>
        public event Action ItemCleared;

        private readonly IDictionaryManager _dictionaryManager;

        public SourcesFilterItemViewModel(IDictionaryManager dictionaryManager, Func<Task> tap = null,
            IObservable<bool> canExecute = null) : base("Источники", "Все источники", tap, canExecute)
        {
            _dictionaryManager = dictionaryManager;
            var sources = _dictionaryManager.ExternSources.Data;
            if (sources == null) return;

            SetItems(sources);
        }

        #region IFilter

        public Task FillFromAsync(FilterModelDto filterModel, CancellationToken cancellationToken = default)
        {
            if (filterModel == null) return Task.CompletedTask;
            SetSelectedItems(filterModel.SourceIdList, false, false);

            return Task.CompletedTask;
        }

        /// <summary>
        /// This is the market overload: the same selection logic as the search overload, applied to
        /// the request's SourceIds.
        /// </summary>
        public Task FillFromAsync(GetMarketRequestParametersDto filterModel, CancellationToken cancellationToken = default)
        {
            if (filterModel == null) return Task.CompletedTask;
            SetSelectedItems(filterModel.SourceIds, false, false);

            return Task.CompletedTask;
        }

        public void FillTo(FilterModelDto filterModel)
        {
            if (filterModel == null) return;

            filterModel.SourceIdList = SelectedItems.VerifyToIdsArray();
        }

        public void FillTo(GetMarketRequestParametersDto filterModel)
        {
            if (filterModel == null) return;
            filterModel.SourceIds = SelectedItems.VerifyToIdsArray();
        }

        public bool IsFilterTheSame(FilterModelDto filterModel) =>
            filterModel != null && SelectedItems.VerifyToIdsArray().Compare(filterModel.SourceIdList);

        /// <summary>
        /// A null request counts as different. Otherwise the selected ids are compared with
        /// SourceIds.
        /// </summary>
        public bool IsFilterTheSame(GetMarketRequestParametersDto filterModel) =>
            filterModel != null && SelectedItems.VerifyToIdsArray().Compare(filterModel.SourceIds);

        #endregion

        /// <summary>
        /// Take a dictionary of 5 sources. With 0 selected (or null items), the "any source"
        /// placeholder is shown and Value is null. With all 5 selected, the "all sources"
        /// placeholder is shown and Value is null. With 3 selected, the base formats the value.
        /// </summary>
        protected override void OnSelectedItemsChanged(System.Collections.Generic.IEnumerable<ConstantModelDto> items)
        {
            if (items?.Count() is null or 0)
            {
                Placeholder = "Любой источник";
                Value = null;
            }
            else if (_dictionaryManager?.ExternSources?.Data?.Length == items.Count())
            {
                Placeholder = "Все источники";
                Value = null;
            }
            else
            {
                base.OnSelectedItemsChanged(items);
            }

            // This raises a change for Placeholder in every branch, including the base branch.
            this.RaisePropertyChanged(nameof(Placeholder));
        }

        protected override void Clear()
        {
            base.Clear();
            ItemCleared?.Invoke();
        }
    }
}
