/*
 * Model-and-generation filter item. It holds a dictionary of models and keeps a selection of
 * models plus the generations that belong to them, copying that selection into and out of
 * FilterModelDto id lists. Update, FillFromAsync and Clear all go through
 * UpdateSelectedItemsFromFilterDictionary, which cuts the requested ids down to what the current
 * Models dictionary contains. For that reason Update has to assign Models before it reselects. A
 * subscription on both selections rebuilds the display text in Value, so any assignment to
 * SelectedModels or SelectedGenerations refreshes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestResponses.PromoCodes;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Common.Filters
{
    public class ModelAndGenerationFilterItemViewModel : BaseFilterItemViewModel,
                                                         IFilterViewModel,
                                                         IFilterRestricted,
                                                         IFilterWithDictionary
    {
        public bool                              AllowMultiSelectModels { get; set; } = true;

        public ModelAndGenerationFilterItemViewModel(Func<Task>  tap        = null,
                                                     IObservable<bool> canExecute = null)
            : base("Модели и поколения",
                   null,
                   tap,
                   canExecute)
        {
            // WhenAnyValue yields the tuple in selector order, so Item1 is the generations and
            // Item2 the models. The call swaps them to match UpdateText's parameter order.
            this.WhenAnyValue(item => item.SelectedGenerations,
                              item => item.SelectedModels)
                .Subscribe(data =>
                {
                    UpdateText(data.Item2,
                               data.Item1);
                })
                .DisposeWith(SubscriptionDisposables);
        }

        /// <summary>
        /// Dictionary of selectable models, where each entry's Data.Generations lists the
        /// generations offered for that model. Assigning it does not reselect anything by itself.
        /// </summary>
        [Reactive] public SearchFilterModelDictionaryItemModelDto[] Models                    { get; set; }
        [Reactive] public SearchFilterModelDictionaryItemModelDto[] SelectedModels            { get; private set; }
        [Reactive] public ConstantModelDto[]                        SelectedGenerations       { get; private set; }
        public            HashSet<int>                              AvailableModels           { get; set; }

        public void UpdateSelectedItemsFromFilterDictionary(Int32[] selectedModelIds,
                                                            Int32[] selectedGenerationIds,
                                                            Boolean needToNotify = true,
                                                            Boolean needValidate = false)
        {
            // The finally block runs on every exit, including the early return when no models are
            // loaded, so notification and validation still happen.
            try
            {
                // Keeps only the requested ids that also appear among the Models ids, in Models
                // order and without duplicates (Intersect semantics). Example: Models ids 1, 2, 3
                // and a request of 2, 5, 2 give 2.
                selectedModelIds = this.Models.VerifyToIdsArray<Int32>()
                                       .Intersect(selectedModelIds.VerifyToArray<Int32>())
                                       .VerifyToArray<Int32>();
                IsAvailable = this.Models
                                  .NotNullAndAny();
                // With no dictionary loaded the item is unavailable and both selections are
                // dropped.
                if (!IsAvailable)
                {
                    SelectedModels = null;
                    SelectedGenerations = null;
                    return;
                }
                SearchFilterModelDictionaryItemModelDto[] allGetenerations = Models?.Where(item => selectedModelIds.Contains(item.Id))
                                                                                    .ToArray();

                SelectedModels = allGetenerations;

                // Generations are looked up only among the selected models, so a generation id
                // whose model is not selected is discarded. Example: model 2 has generations 10
                // and 11, and a request of 11 and 20 leaves only 11 in SelectedGenerations.
                var fullGenerationsListForSelectedModels = SelectedModels?.SelectMany(model => model.Data.Generations)
                                                             .ToArray();
                selectedGenerationIds = selectedGenerationIds.VerifyToArray<Int32>()
                                                             .VerifyToArray<Int32>()
                                                             .Intersect(fullGenerationsListForSelectedModels.VerifyToIdsArray<Int32>()
                                                                                    .VerifyToArray<Int32>())
                                                             .VerifyToArray<Int32>();

                SelectedGenerations = fullGenerationsListForSelectedModels?.Where(item => selectedGenerationIds.Contains(item.Id))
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
                    // Without validation, IsValid is forced to true, so a silent update clears any
                    // earlier error state.
                    IsValid = true;
                }
            }
        }

        public Task FillFromAsync(FilterModelDto filterModel,
                                  CancellationToken cancellationToken = default)
        {
            if (filterModel == null)
            {
                return Task.CompletedTask;
            }
            // Restores from a saved filter without raising change notification, but with
            // validation.
            UpdateSelectedItemsFromFilterDictionary(filterModel.ModelIdList,
                 filterModel.GenerationIdList,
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
            filterModel.ModelIdList      = SelectedModels.VerifyToIdsArray<Int32>();
            // Generation ids are written only alongside models. When there are no model ids, the
            // generation list becomes an empty array.
            filterModel.GenerationIdList = filterModel.ModelIdList.IsNullOrEmpty() ? Array.Empty<Int32>() : SelectedGenerations.VerifyToIdsArray<Int32>();
        }

        public Boolean IsFilterTheSame(FilterModelDto filterModel)
        {
            if (filterModel == null)
            {
                return false;
            }
            // Both id lists must match according to the Compare helper. A null filter always
            // counts as different.
            if (!filterModel.ModelIdList.Compare(SelectedModels.VerifyToIdsArray<Int32>()))
            {
                return false;
            }
            if (!filterModel.GenerationIdList.Compare(SelectedGenerations.VerifyToIdsArray<Int32>()))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Passes null for both id lists with notification. Because needValidate defaults to false,
        /// the item ends up marked valid.
        /// </summary>
        protected override void Clear()
        {
            UpdateSelectedItemsFromFilterDictionary(null,
                                                    null,
                                                    true);
        }

        /// <summary>
        /// Valid only when at least one model is selected.
        /// </summary>
        protected override Boolean CheckIsValid()
            => SelectedModels
               .IsNotNullOrEmpty();

        private void UpdateText(SearchFilterModelDictionaryItemModelDto[] selectedModels,
                                ConstantModelDto[]                        generations)
        {
            // The text is the model names joined by " · ", with generation names appended using
            // the same separator. For example, models A and B with generation G1 give "A · B ·
            // G1". With nothing selected, Value becomes null. Aggregate is reached only after the
            // NotNullAndAny checks, so it is not called on an absent selection.
            var modelName = selectedModels.NotNullAndAny()
                                ? selectedModels.Select(item => item.Name)
                                                .Aggregate((a,
                                                            b) => a + " · " + b)
                                : null;
            if (generations.NotNullAndAny())
            {
                if (modelName.IsNotNullOrEmpty())
                {
                    modelName += " · ";
                }
                modelName += generations?.Select(item => item.Name)
                                        .Aggregate((a,
                                                    b) => a + " · " + b);
            }
            Value = modelName;
            this.RaisePropertyChanged(nameof(Value));
        }

        /// <summary>
        /// Stores the allowed model ids and makes the item required when that set has entries. A
        /// null restriction leaves everything unchanged.
        /// </summary>
        public void Restrict(FilterRestrictionsDto restrictions)
        {
            if (restrictions == null)
            {
                return;
            }
            AvailableModels = restrictions.ModelsIds;
            IsRequired = restrictions.ModelsIds.IsNotNullOrEmpty();
            CommonErrorMessageTemplate = "Выбранные модели недоступны по условиям подключенного тарифа";
        }

        public Boolean CheckValid()
            => ValidateIfNeeded();

        /// <summary>
        /// Both arguments must be non-null, otherwise nothing changes. Models is replaced before
        /// reselecting, so the stored ids are trimmed against the new dictionary, silently and with
        /// IsValid forced to true.
        /// </summary>
        public void Update(FilterDictionaryModelDto filterDictionary,
                           FilterModelDto           filterModel)
        {
            if (filterDictionary == null)
            {
                return;
            }
            if (filterModel == null)
            {
                return;
            }
            Models = filterDictionary.Models;
            UpdateSelectedItemsFromFilterDictionary(filterModel.ModelIdList,
                                                    filterModel.GenerationIdList,
                                                    false);
        }
    }
}
