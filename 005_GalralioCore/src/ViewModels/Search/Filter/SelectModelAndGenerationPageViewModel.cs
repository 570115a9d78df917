/*
 * Lets the user pick models and, within each model, generations, for a search filter, and returns
 * the choice to the calling page as a navigation result. Prepare must run first, because
 * InitializeAsync and Title both read the stored parameter. InitializeAsync builds one header item
 * per model with its generations as children, all nested under a single "all models" group header,
 * and marks them from the earlier selection. Applying reads the selection back out of
 * ExpandedCollectionViewViewModel, sets the result, trims the navigation stack and closes the
 * page.
 */
using System.Reactive.Disposables;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Controls.ExpandedCollectionView;
using ReactiveUI.Fody.Helpers;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Galralio.Core.ViewModels.Search.Filter
{
    public class SelectModelAndGenerationPageViewModel : BasePageViewModel<SelectModelOrGenerationPageViewModelNavigationParameter, SelectModelPageViewModelNavigationResult>
    {
        private readonly GroupHeaderExpandableSelectableItemVm _allModelsGroupHeaderItemViewModel;

        private SelectModelOrGenerationPageViewModelNavigationParameter _parameter;
        
        public SelectModelAndGenerationPageViewModel()
        {
            // Registered with SubscriptionDisposables, so the collection view model is disposed
            // together with this page's subscriptions.
            ExpandedCollectionViewViewModel = new ExpandedCollectionViewViewModel().DisposeWith(SubscriptionDisposables);
            ApplyCommand = DebounceReactiveCommand.CreateFromTask(ApplyAsync);
            ClearCommand = this.CreateCommandFromAction(Clear);
            CancelSearchCommand = this.CreateCommandFromAction(CancelSearch);
            // The "all models" group header is built once and reused. Its command applies "all
            // models".
            _allModelsGroupHeaderItemViewModel = new("Все модели", new(), DebounceReactiveCommand.CreateFromTask(() => ApplyAsync(true)));
        }

        public ICommand ApplyCommand { get; }
        public ICommand ClearCommand { get; }
        public ICommand CancelSearchCommand { get; }
        public string Title => _parameter.Title;
        public ExpandedCollectionViewViewModel ExpandedCollectionViewViewModel { get; }
        [Reactive] public bool IsSearchMode { get; set; }

        public override void Prepare(SelectModelOrGenerationPageViewModelNavigationParameter parameter)
        {
            _parameter = parameter;
        }

        public override async Task InitializeAsync()
        {
            var selectedModelsIds = _parameter.SelectedModels.VerifyToIdsArray();
            var generationIds = _parameter.SelectedGenerations.VerifyToIdsArray();
            var items = _parameter.Models.Select(model =>
            {
                var isSelected = selectedModelsIds.Contains(model.Id);
                var header = new HeaderExpandableSelectableItemVm<SearchFilterModelDictionaryItemModelDto, ConstantModelDto>(
                    model.Name,
                    model)
                {
                    IsDisabled = !_parameter.AvailableModels?.Contains(model.Id) ?? false,
                    IsExpanded = isSelected,
                    IsSelected = isSelected
                };
                // Collects the previously selected generation ids that belong to this model. An
                // empty result means the model was chosen as a whole.
                var generations = generationIds.SelectMany(item =>
                {
                    return model.Data?.Generations?.Where(item2 => item2.Id == item) ?? Enumerable.Empty<ConstantModelDto>();
                }).VerifyToArray();
                // A child is selected only when its model is selected and the model either had no
                // specific generations or this generation was one of them. For example, a selected
                // model with generations 5 and 6 and generationIds [5] yields only 5 selected;
                // with generationIds [9], both are selected.
                var children = model.Data?.Generations?.Select(a => new ExpandedSelectableItemVm<ConstantModelDto>(a.Name, a)
                {
                    IsSelected = isSelected && (generations.Length == 0 || generationIds.Contains(a.Id))
                }).ToArray();

                header.SetItems(children);
                return header;
            });

            _allModelsGroupHeaderItemViewModel.AllowMultipleSelection = _parameter.AllowMultiSelectModels;
            // The lazy Select above is enumerated here, once, to build the headers.
            _allModelsGroupHeaderItemViewModel.SetItems(items.ToArray());

            var resultItems = new IExpandedCollectionViewSelectableItemVm[] { _allModelsGroupHeaderItemViewModel };
            await ExpandedCollectionViewViewModel.SetItemsAsync(resultItems, true);

            await base.InitializeAsync();
        }

        private async Task ApplyAsync(bool allModels)
        {
            if (!allModels)
            {
                // Every selected model header becomes a model in the result.
                var headerItems = ExpandedCollectionViewViewModel.SelectedItems
                    .Where(item => item is HeaderExpandableSelectableItemVm<SearchFilterModelDictionaryItemModelDto, ConstantModelDto> && item.IsSelected)
                    .Cast<HeaderExpandableSelectableItemVm<SearchFilterModelDictionaryItemModelDto, ConstantModelDto>>();
                // Generations are reported only for headers where some but not all children are
                // selected, so a fully selected model is returned as the model alone. This pairs
                // with the initialization rule that a model with no listed generations gets all
                // children selected.
                var generationsItems = ExpandedCollectionViewViewModel.SelectedItems
                    .Where(item => item is HeaderExpandableSelectableItemVm<SearchFilterModelDictionaryItemModelDto, ConstantModelDto> header
                        && header.Items.Any(item2 => item2.IsSelected)
                        && !header.Items.All(item2 => item2.IsSelected))
                    .Cast<HeaderExpandableSelectableItemVm<SearchFilterModelDictionaryItemModelDto, ConstantModelDto>>()
                    .SelectMany(item => item.Items.Where(item2 => item2.IsSelected)).Cast<ExpandedSelectableItemVm<ConstantModelDto>>();

                var models = headerItems.Select(item => item.Model).ToArray();
                var generations = generationsItems.Select(item => item.Model).ToArray();

                SetResult(new SelectModelPageViewModelNavigationResult(models, generations));
            }
            else
            {
                // Null models and generations stand for "all models", with no model filter.
                SetResult(new SelectModelPageViewModelNavigationResult(null, null));
            }

            // The navigation manager is passed a predicate that matches SelectBrandPageViewModel,
            // and this page is then closed through CloseCommand.
            await NavigationManager.RemoveBetweenCurrentAndRootAsync(this, vm => vm is SelectBrandPageViewModel);
            await CloseCommand.ExecuteAsync();
        }
        /// <summary>
        /// ApplyCommand always applies the chosen models, never "all models".
        /// </summary>
        private Task ApplyAsync() => ApplyAsync(false);
        private void Clear() => ExpandedCollectionViewViewModel.ClearSelection();
        /// <summary>
        /// Clears the search text and leaves search mode.
        /// </summary>
        private void CancelSearch()
        {
            ExpandedCollectionViewViewModel.SearchText = null;
            IsSearchMode = false;
        }
    }
}
