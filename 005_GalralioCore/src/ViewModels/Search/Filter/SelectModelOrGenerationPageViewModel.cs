/*
 * Lets the user pick models, or generations of models, grouped under each selected mark, with text
 * search, clear and apply. Prepare stores the navigation parameter and exposes its filter view
 * models, so it has to run before LoadItemsAsync and the commands, which all read _parameter.
 * LoadItemsAsync builds one flat list of header rows and selectable rows into _allItems, and
 * search, Clear and BuildResult all read that list. Each selection toggle at once pushes the full
 * current selection into the matching filter item and fires its filter-changed callback. Apply
 * also sets the navigation result, sends an analytics event, invokes the show command and closes
 * the page.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Common.Utils;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.RestResponses.FilterModels;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Common.Filters;
using Galralio.Core.ViewModels.Search.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Search.Filter
{
    public class SelectModelOrGenerationPageViewModel : BaseItemsPageViewModel<ModelItemViewModel, SelectModelOrGenerationPageViewModelNavigationParameter, SelectModelOrGenerationPageViewModelNavigationResult>, IBrandModelRecommendationPageViewModel
    {
        public ICommand ApplyCommand { get; }
        public ICommand ClearCommand { get; }
        public ICommand CancelSearchCommand { get; }

        public string Title => _parameter.Title;

        [Reactive]
        public bool IsSearchMode { get; set; }

        [Reactive]
        public string? SearchText { get; set; }

        [Reactive]
        public FilterActionsViewModel? FilterActionsViewModel { get; private set; }

        [Reactive]
        public FilterContinueActionViewModel? ContinueActionViewModel { get; private set; }

        [Reactive]
        public ModelFilterItemViewModel? ModelsFilterItemViewModel { get; private set; }

        [Reactive]
        public GenerationFilterItemViewModel? GenerationsFilterItemViewModel { get; private set; }

        [Reactive]
        public string? ApplyText { get; private set; }

        [Reactive]
        public IEnumerable<SelectableItemVm<RecommendedBrandsDto>>? Recommendations { get; set; }

        private SelectModelOrGenerationPageViewModelNavigationParameter _parameter;
        private List<ModelItemViewModel> _allItems;

        /// <summary>
        /// True when the page was opened with a FilterActionsViewModel; it picks the apply button
        /// label and the analytics source tag.
        /// </summary>
        private bool IsFromFastFilters => _parameter.FilterActionsViewModel != null;

        public SelectModelOrGenerationPageViewModel()
        {
            Recommendations = Array.Empty<SelectableItemVm<RecommendedBrandsDto>>();

            ApplyCommand = DebounceReactiveCommand.CreateFromTask(ApplyAsync);

            ClearCommand = this.CreateCommandFromAction(Clear);
            CancelSearchCommand = this.CreateCommandFromAction(CancelSearch);

            // Skip(1) drops the value WhenAnyValue emits on subscribe, so no search runs before
            // items load. The throttle waits for 250 ms of no typing, and DistinctUntilChanged
            // drops a settled text equal to the last one searched.
            this.WhenAnyValue(vm => vm.SearchText)
                .Skip(1)
                .ThrottleMs(250)
                .DistinctUntilChanged()
                .Subscribe(OnSearchTextChanged)
                .DisposeWith(SubscriptionDisposables);
        }

        public override void Prepare(SelectModelOrGenerationPageViewModelNavigationParameter parameter)
        {
            _parameter = parameter;

            FilterActionsViewModel = _parameter.FilterActionsViewModel;
            ContinueActionViewModel = FilterActionsViewModel?.ContinueActionViewModel;
            ModelsFilterItemViewModel = _parameter.ModelsFilterItemViewModel;
            GenerationsFilterItemViewModel = _parameter.GenerationsFilterItemViewModel;

            // The button label depends only on IsFromFastFilters.
            ApplyText = IsFromFastFilters ? "Показать" : "Применить";
        }

        protected override Task<IEnumerable<ModelItemViewModel>> LoadItemsAsync(bool forceUpdate)
        {
            var items = new List<ModelItemViewModel>();

            var selectedMarks = _parameter.SelectedMarks;
            // Without brands there is nothing to group under a header, so an empty list is
            // returned. _allItems is set to that empty list in this case.
            if (selectedMarks.IsNullOrEmpty())
            {
                _allItems = items;
                return Task.FromResult((IEnumerable<ModelItemViewModel>) items);
            }

            // Models mode: for each mark, one non-selectable subheader followed by the models
            // whose IntValue equals that mark's Id.
            if (_parameter.IsModels)
            {
                // The selected ids are computed once and looked up for each model.
                var selectedModelsIds = _parameter?.SelectedModels.VerifyToIdsArray();
                foreach (var mark in selectedMarks)
                {
                    var markHeaderItem = new ModelItemViewModel(mark, mark.Name)
                    {
                        IsSubHeader = true,
                        CanSelect = false
                    };
                    items.Add(markHeaderItem);

                    // The Select is lazy, but AddRange enumerates it at once, so each IsSelected
                    // reflects the selected ids at load time.
                    var modelItems = _parameter.Models
                        .Where(e => e.IntValue == mark.Id)
                        .Select(model =>
                        {
                            var isSelected = selectedModelsIds!.Contains(model.Id);

                            var dto = new ConstantModelDto
                            {
                                Name = model.Name,
                                Id = model.Id
                            };

                            var result = new ModelItemViewModel(dto, model.Name, OnModelSelectionChangedAsync)
                            {
                                IsSelected = isSelected
                            };

                            return result;
                        });

                    items.AddRange(modelItems);
                }
            }
            else
            {
                // Generations mode: under each mark, one subheader per selected model of that
                // mark, followed by that model's generations.
                var generationIds = _parameter.SelectedGenerations.VerifyToIdsArray();

                foreach (var mark in selectedMarks)
                {
                    var generationDictionaries = _parameter?.SelectedModels
                        .Where(model => mark.Id == model.IntValue);

                    foreach (var generationDictionary in generationDictionaries!)
                    {
                        var dto = new ConstantModelDto
                        {
                            Name = generationDictionary.Name,
                            Id = generationDictionary.Id
                        };

                        // For mark "A" and model "B" the header reads "A B"; Trim drops the edge
                        // space when either name is empty.
                        var modelHeaderItemName = $"{mark.Name} {generationDictionary.Name}".Trim();
                        var markHeaderItem = new ModelItemViewModel(dto, modelHeaderItemName, OnGenerationSelectionChangedAsync)
                        {
                            IsSubHeader = true, CanSelect = false
                        };

                        items.Add(markHeaderItem);

                        var generationsResponse = generationDictionary.Data;
                        var generations = generationsResponse?.Generations
                            ?.Select(g => new ModelItemViewModel(g, g.Name, OnGenerationSelectionChangedAsync)
                            {
                                IsSelected = generationIds!.Contains(g.Id)
                            });

                        // A model with no generation data contributes only its header row.
                        items.AddRange(generations ?? Enumerable.Empty<ModelItemViewModel>());
                    }
                }
            }

            _allItems = items;

            // Recommendations are filled only when marks exist, because the empty case returns
            // earlier.
            FillRecommendations();

            return Task.FromResult((IEnumerable<ModelItemViewModel>) items);
        }

        /// <summary>
        /// Runs when a model row is toggled. The result is rebuilt from _allItems, not from the
        /// visible Items, so selections hidden by an active search are kept.
        /// </summary>
        private Task OnModelSelectionChangedAsync(SelectableItemVm<ConstantModelDto?> item)
        {
            var result = BuildResult();

            _parameter.ModelsFilterItemViewModel?.FillFrom(result);
            _parameter.ModelsFilterItemViewModel?.FilterActionsViewModel?.ShowActionViewModel?.OnFilterChangedCallbackCommand?.InvokeCommand();

            // Mirrors the toggle onto the recommendation with the same model id, matched by the
            // Equals overload below.
            var itemToSelect = Recommendations.FirstOrDefault(a => Equals(item, a));
            if (itemToSelect != null)
            {
                itemToSelect.IsSelected = item.IsSelected;
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Same as the model handler, but for generations, and with no recommendation sync.
        /// </summary>
        private Task OnGenerationSelectionChangedAsync(SelectableItemVm<ConstantModelDto?> item)
        {
            var result = BuildResult();
            _parameter.GenerationsFilterItemViewModel?.FillFrom(result);
            _parameter.GenerationsFilterItemViewModel?.FilterActionsViewModel?.ShowActionViewModel?.OnFilterChangedCallbackCommand?.InvokeCommand();

            return Task.CompletedTask;
        }

        /// <summary>
        /// SetResult runs before the close, so the caller gets the selection when the page closes.
        /// The analytics event is sent only when a source page name is known.
        /// </summary>
        private async Task ApplyAsync()
        {
            var result = BuildResult();
            SetResult(result);

            var fromPage = ConstUtils.GetFromPage(this);

            if (!string.IsNullOrEmpty(fromPage))
            {
                ClickstreamProvider.Instance.Send(new LorvitraFilterShowV0(result.SelectedModels.VerifyToIdsArray(), fromPage));
            }

            _parameter.GenerationsFilterItemViewModel?.FillFrom(result);
            _parameter.ModelsFilterItemViewModel?.FillFrom(result);

            FilterActionsViewModel?.ShowActionViewModel?.ShowCommand?.InvokeCommand();
            await CloseCommand.ExecuteAsync();
        }

        private SelectModelOrGenerationPageViewModelNavigationResult BuildResult()
        {
            // Header rows are skipped. Order follows _allItems, which is by mark first and then by
            // model or generation.
            return new SelectModelOrGenerationPageViewModelNavigationResult(_allItems.Where(item => !item.IsHeader && item.IsSelected).Select(item => item.Item).ToArray());
        }

        private void CancelSearch()
        {
            // Clearing the text lets the search subscription restore the full list once the
            // throttle settles, if the last searched text was non-empty.
            SearchText = null;
            IsSearchMode = false;
        }

        private void Clear()
        {
            _allItems.InvokeForEach(item => item.IsSelected = false);
            Recommendations.InvokeForEach(item => item.IsSelected = false);
        }

        private void OnSearchTextChanged(string value)
        {
            // An empty or null text shows every loaded row again.
            if (string.IsNullOrEmpty(value))
            {
                Items.ReplaceWith(_allItems);
                return;
            }

            var items = new List<ModelItemViewModel>();
            // Models mode filters rows one by one, on the display name or the alternative names. A
            // mark header appears only when the mark name itself matches; it is not pulled in for
            // its matching models.
            if (_parameter.IsModels)
            {
                items = _allItems.Where(item =>
                        (item.DisplayName?.Contains(value, StringComparison.InvariantCultureIgnoreCase) ?? false)
                        || (item.Item?.AlternativeNames?.Contains(value, StringComparison.InvariantCultureIgnoreCase) ?? false))
                    .ToList();
            }
            else
            {
                // Generations mode keeps groups together. A header that matches brings its whole
                // group. Otherwise the header is remembered and added once, just before the first
                // of its own generations that matches.
                ModelItemViewModel? lastSelectedHeaderItem = null;
                for (var i = 0; i < _allItems.Count; i++)
                {
                    if (_allItems[i].IsSubHeader)
                    {
                        if (_allItems[i]?.DisplayName?.Contains(value, StringComparison.InvariantCultureIgnoreCase) == true)
                        {
                            items.Add(_allItems[i]);
                            // Copies the rows that follow until the next header. The i-- then
                            // steps back, so the outer i++ lands on that next header instead of
                            // skipping it.
                            while (++i < _allItems.Count && !_allItems[i].IsSubHeader)
                            {
                                items.Add(_allItems[i]);
                            }

                            i--;
                        }
                        else
                        {
                            // A later non-matching header replaces the remembered one, so a header
                            // shows only with a match from its own group. Example: rows H1, g1
                            // "I", g2 "II", H2, g3 "II" with text "II" give H1, g2, H2, g3.
                            lastSelectedHeaderItem = _allItems[i];
                        }
                    }
                    else if (_allItems[i]?.DisplayName?.Contains(value, StringComparison.InvariantCultureIgnoreCase) == true)
                    {
                        if (lastSelectedHeaderItem != null)
                        {
                            items.Add(lastSelectedHeaderItem);
                            lastSelectedHeaderItem = null;
                        }

                        items.Add(_allItems[i]);
                    }
                }
            }
            
            Items.ReplaceWith(items);
        }

        private void FillRecommendations()
        {
            // When marks are being excluded, no recommendations are built.
            if (_parameter.BrandFilterItem?.IsBrandsExclude is true)
                return;

            // The Equals overload below is passed to match loaded rows to recommendations by model
            // id.
            ConstUtils.FillRecommendations(this, _allItems,
                ModelsFilterItemViewModel?.Recommendations, Equals, OnRecommendationSelected);
        }

        private void OnRecommendationSelected(SelectableItemVm<RecommendedBrandsDto> recommendation)
        {
            // The source tag tells whether the recommendation was used from the fast filters or
            // from the full filter.
            var from = IsFromFastFilters ? "filter_model_fast" : "filter_model";
            ClickstreamProvider.Instance.Send(new LorvitraFilterRecCarV0(recommendation.IsSelected, from, recommendation.Item.ModelId, "model"));
        }

        private bool Equals(SelectableItemVm<ConstantModelDto?>? x, SelectableItemVm<RecommendedBrandsDto> y)
        {
            // An item and a recommendation match when the item's Id equals the recommendation's
            // ModelId.
            return x?.Item?.Id == y?.Item.ModelId;
        }
    }
}
