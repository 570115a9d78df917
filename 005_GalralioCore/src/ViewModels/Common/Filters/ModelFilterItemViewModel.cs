/*
 * Model filter item that keeps a selection of models from a dictionary and drives a separate
 * generation filter passed to the constructor. Selections arrive from a dictionary update, a saved
 * FilterModelDto or a navigation result. All of them go through
 * UpdateSelectedItemsFromFilterDictionary, which trims the ids to the loaded Models. Update,
 * FillFrom and Clear also reach into the generation filter to enable, resync or clear it. A
 * subscription on SelectedModels rebuilds the display text, which groups model names under the
 * marks in SelectedMarks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestResponses.FilterModels;
using Galralio.Core.Models.RestResponses.PromoCodes;
using Galralio.Core.Navigation.Results;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Common.Filters
{
    public class ModelFilterItemViewModel : BaseFilterItemViewModel,
                                            IFilterViewModel,
                                            IFilterRestricted,
                                            IFilterWithDictionary
    {
        /// <summary>
        /// Dependent generation filter. FillFrom, Update and Clear dereference it without null
        /// checks.
        /// </summary>
        private GenerationFilterItemViewModel _generations;

        /// <summary>
        /// Never null: it starts empty, and SetRecommendations replaces a null argument with an
        /// empty array.
        /// </summary>
        public IEnumerable<RecommendedBrandsDto>   Recommendations      { get; private set; } = Array.Empty<RecommendedBrandsDto>();
        public ModelFilterItemViewModel(GenerationFilterItemViewModel generationFilterItemViewModel,
                                        Func<Task>                    tap         = null,
                                        IObservable<bool>             canExecute  = null)
            : base("Модель",
                   null,
                   tap,
                   canExecute)
        {
            _generations = generationFilterItemViewModel;
            this.WhenAnyValue(item => item.SelectedModels)
                .Subscribe(data =>
                {
                    UpdateText(data);
                })
                .DisposeWith(SubscriptionDisposables);
        }

        public FilterActionsViewModel              FilterActionsViewModel{ get; set; }
        [Reactive] public SearchFilterModelDictionaryItemModelDto[] Models                 { get; set; }
        [Reactive] public SearchFilterModelDictionaryItemModelDto[] SelectedModels         { get; private set; }
        /// <summary>
        /// Plain property, not reactive, so setting it does not refresh Value. The parameterless
        /// UpdateText rebuilds the text from the current selection.
        /// </summary>
        public            ConstantModelDto[]                        SelectedMarks          { get; set; }
        public            HashSet<int>                              AvailableModels        { get; set; }

        public void SetRecommendations(IEnumerable<RecommendedBrandsDto> recommendations)
        {
            Recommendations = recommendations ?? Array.Empty<RecommendedBrandsDto>();
        }

        public void UpdateSelectedItemsFromFilterDictionary(Int32[] selectedModelIds,
                                                            Boolean needToNotify,
                                                            Boolean needValidate = false)
        {
            // Same flow as the model-and-generation item. Ids are intersected with the Models ids
            // (Models order, duplicates removed), and an empty dictionary makes the item
            // unavailable and clears the selection. The finally block notifies or validates on
            // every exit.
            try
            {
                selectedModelIds = this.Models.VerifyToIdsArray<Int32>()
                                       .Intersect(selectedModelIds.VerifyToArray<Int32>())
                                       .VerifyToArray<Int32>();
                IsAvailable = this.Models
                                  .NotNullAndAny();
                if (!IsAvailable)
                {
                    SelectedModels = null;
                    return;
                }
                SelectedModels = Models?.Where(item => selectedModelIds.Contains(item.Id))
                                        .ToArray();
            }
            finally
            {
                if (needToNotify)
                {
                    NotifySomethingChanged();
                }
                if (needValidate)
                {
                    ValidateIfNeeded();
                }
                else
                {
                    IsValid = true;
                }
            }
        }

        public void FillFrom(SelectModelOrGenerationPageViewModelNavigationResult result)
        {
            if (result == null)
            {
                return;
            }
            // Models are applied first, with notification. The same model ids are then pushed to
            // the generation filter together with its current generation ids, so that filter
            // re-evaluates its selection against the new models.
            UpdateSelectedItemsFromFilterDictionary(result.SelectedModels.VerifyToIdsArray<Int32>(),
                                                    true,
                                                    false);
            _generations.UpdateSelectedItemsFromFilterDictionary(result.SelectedModels.VerifyToIdsArray<Int32>(),
                                                                 _generations.SelectedGenerations.VerifyToIdsArray<Int32>(),
                                                                 true,
                                                                 false);
        }

        public Task FillFromAsync(FilterModelDto filterModel,
                                  CancellationToken cancellationToken = default)
        {
            if (filterModel == null)
            {
                return Task.CompletedTask;
            }
            // Silent restore from a saved filter, validated afterwards.
            UpdateSelectedItemsFromFilterDictionary(filterModel.ModelIdList,
                 false,
                 true);
            return Task.CompletedTask;
        }

        public void FillTo(FilterModelDto filterModel)
        {
            if (filterModel == null)
            {
                return;
            }
            // Only model ids are written here. Generation ids are left to the generation filter.
            filterModel.ModelIdList      = SelectedModels.VerifyToIdsArray<Int32>();
        }

        public Boolean IsFilterTheSame(FilterModelDto filterModel)
        {
            if (filterModel == null)
            {
                return false;
            }
            // Only the model id list is compared, and a null filter counts as different.
            if (!filterModel.ModelIdList.Compare(SelectedModels.VerifyToIdsArray<Int32>()))
            {
                return false;
            }
            return true;
        }

        public void Restrict(FilterRestrictionsDto restrictions)
        {
            if (restrictions == null)
            {
                return;
            }
            // Allowed model ids are stored, and the item becomes required when that set has
            // entries.
            AvailableModels = restrictions.ModelsIds;
            IsRequired = restrictions.ModelsIds.IsNotNullOrEmpty();
            CommonErrorMessageTemplate = "Выбранные модели недоступны по условиям подключенного тарифа";
        }

        public Boolean CheckValid()
            => ValidateIfNeeded();

        public void Update(FilterDictionaryModelDto filterDictionary,
                           FilterModelDto           filterModel)
        {
            // If either argument is null, state stays unchanged. Models is replaced before
            // reselecting, so the stored ids are trimmed to the new dictionary without
            // notification and with IsValid forced to true.
            if (filterDictionary == null || filterModel == null)
            {
                return;
            }
            Models = filterDictionary.Models;
            UpdateSelectedItemsFromFilterDictionary(filterModel.ModelIdList,
                                                    false);
            // Generations can be picked only once at least one model is selected.
            _generations.IsEnabled = SelectedModels.IsNotNullOrEmpty();
        }

        public void UpdateText()
        {
            UpdateText(SelectedModels);
        }

        protected override void Clear()
        {
            UpdateSelectedItemsFromFilterDictionary(null,
                                                    true);
            // The model selection is cleared with notification. The generation filter's
            // ClearCommand then runs with its result and errors ignored, and that filter is marked
            // unavailable.
            _generations.ClearCommand.Execute().Subscribe(_ => { }, _ => { });
            _generations.IsAvailable = false;
        }

        /// <summary>
        /// Valid only when at least one model is selected.
        /// </summary>
        protected override Boolean CheckIsValid()
            => SelectedModels
               .IsNotNullOrEmpty();

        private void UpdateText(SearchFilterModelDictionaryItemModelDto[] selectedModels)
        {
            // For each mark, the models whose IntValue equals the mark Id are listed by name. A
            // mark with no selected model shows "Все" plus the mark name, because FirstOrDefault
            // then gives null and comparing an int with null yields false. Example: marks 1 "X"
            // and 2 "Y", with selected models M1 and M2 under mark 1, give "M1 · M2 · Все Y". With
            // no selected models or no marks, the text falls back to "Любая".
            var name = selectedModels.NotNullAndAny() && SelectedMarks.NotNullAndAny()
                           ? String.Join(" · ", SelectedMarks.Select(mark =>
                                                    mark.Id == selectedModels.FirstOrDefault(model => model.IntValue == mark.Id)?.IntValue
                                                             ? selectedModels
                                                                    .Where(model => model.IntValue == mark.Id)
                                                                    ?.Select(item => item.Name)
                                                                     .Aggregate((a,
                                                                                 b) => a + " · " + b)
                                                             : $"Все {mark.Name}"))
                           : null;
            Value = name ?? "Любая";
            this.RaisePropertyChanged(nameof(Value));
        }
    }
}
