/*
 * Keeps a generation filter's selection consistent with the model dictionary held in Models:
 * requested model and generation ids are narrowed to what Models offers, and the resulting
 * SelectedModels and SelectedGenerations re-render the displayed Value through a subscription set
 * up in the constructor. Filter DTOs come in through FillFromAsync, FillFrom and Update, go out
 * through FillTo, and IsFilterTheSame compares both id lists. Models must be assigned before a
 * selection is applied, because every selection is derived from it. Restrict supplies the allowed
 * model ids and the required flag used by validation.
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
using Galralio.Core.Navigation.Results;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Common.Filters
{
	public class GenerationFilterItemViewModel : BaseFilterItemViewModel, IFilterViewModel, IFilterRestricted, IFilterWithDictionary
	{
		public bool AllowMultiSelectModels { get; set; } = true;

		public GenerationFilterItemViewModel(Func<Task> tap = null, IObservable<bool> canExecute = null)
			: base("Поколение", tap: tap, canExecute: canExecute)
		{
			// WhenAnyValue emits the current pair on subscribe and again whenever either selection
			// changes, so the text follows every assignment in
			// UpdateSelectedItemsFromFilterDictionary.
			this
				.WhenAnyValue(item => item.SelectedGenerations, item => item.SelectedModels,
					(generations, models) => (Generations: generations, Models: models))
				.Subscribe(data => {
					UpdateText(data.Models, data.Generations);
				})
				.DisposeWith(SubscriptionDisposables);
		}

		public ModelFilterItemViewModel ModelsFilterItemViewModel { get; set; }
		public FilterActionsViewModel FilterActionsViewModel { get; set; }

		[Reactive]
		public SearchFilterModelDictionaryItemModelDto[] Models { get; set; }

		[Reactive]
		public SearchFilterModelDictionaryItemModelDto[] SelectedModels { get; private set; }

		[Reactive]
		public ConstantModelDto[] SelectedGenerations { get; private set; }

		public ConstantModelDto[] SelectedMarks { get; set; }

		public HashSet<int> AvailableModels { get; set; }

		public void UpdateSelectedItemsFromFilterDictionary(int[] selectedModelIds, int[] selectedGenerationIds,
			bool needToNotify, bool needValidate = false)
		{
			try
			{
				// Requested model ids are kept only if Models contains them, e.g. Models ids
				// {1,2,3} and requested {2,5} give {2}.
				selectedModelIds = Models.VerifyToIdsArray().Intersect(selectedModelIds.VerifyToArray()).VerifyToArray();
				this.IsAvailable = Models.NotNullAndAny();

				// The early return still runs the finally block, so notification and validation
				// happen even when the selection is cleared.
				if (!this.IsAvailable)
				{
					SelectedModels = null;
					SelectedGenerations = null;
					return;
				}

				SelectedModels = Models?.Where(item => selectedModelIds.Contains(item.Id)).ToArray();

				// Generations are pooled from the selected models only, so deselecting a model
				// also drops its generations from the intersection below.
				var generations = SelectedModels?.SelectMany(model => model.Data.Generations).ToArray();
				selectedGenerationIds = generations.VerifyToIdsArray().Intersect(selectedGenerationIds.VerifyToArray()).VerifyToArray();
				this.SelectedGenerations =
					generations?.Where(item => selectedGenerationIds.Contains(item.Id)).ToArray();
			}
			finally
			{
				// When needValidate is false, IsValid is forced to true, so silent loads show no
				// error state.
				if(needToNotify)
					NotifySomethingChanged();

				if(needValidate)
					ValidateIfNeeded();
				else
					IsValid = true;
			}
		}

		public void FillFrom(SelectModelOrGenerationPageViewModelNavigationResult result)
		{
			if(result == null) return;

			// Model ids come from the linked model filter, and generation ids come from the
			// navigation result's SelectedModels; listeners are notified.
			UpdateSelectedItemsFromFilterDictionary(ModelsFilterItemViewModel?.SelectedModels.VerifyToIdsArray(),
				result.SelectedModels.VerifyToIdsArray(), true);
		}

		public Task FillFromAsync(FilterModelDto filterModel, CancellationToken cancellationToken = default)
		{
			if (filterModel == null)
				return Task.CompletedTask;

			// Loading a saved filter validates it but does not notify listeners.
			UpdateSelectedItemsFromFilterDictionary(filterModel.ModelIdList, filterModel.GenerationIdList, false, true);

			return Task.CompletedTask;
		}

		public void FillTo(FilterModelDto filterModel)
		{
			if (filterModel == null)
				return;

			filterModel.ModelIdList = SelectedModels.VerifyToIdsArray();

			// Generation ids are written only when at least one model id is written; otherwise an
			// empty array is stored.
			filterModel.GenerationIdList =
				filterModel.ModelIdList.IsNullOrEmpty()
				? Array.Empty<int>()
				: SelectedGenerations.VerifyToIdsArray();
		}

		public bool IsFilterTheSame(FilterModelDto filterModel)
		{
			if (filterModel == null)
				return false;

			if (!filterModel.ModelIdList.Compare(SelectedModels.VerifyToIdsArray()))
				return false;

			if (!filterModel.GenerationIdList.Compare(SelectedGenerations.VerifyToIdsArray()))
				return false;

			return true;
		}

		public void UpdateText()
		{
			UpdateText(SelectedModels, SelectedGenerations);
		}

		protected override void Clear()
		{
			// Clear keeps the current models and passes no generation ids, so only the generation
			// selection is reset.
			UpdateSelectedItemsFromFilterDictionary(SelectedModels.VerifyToIdsArray(), null, true, false);
		}

		protected override bool CheckIsValid()
		{
			return SelectedModels.IsNotNullOrEmpty();
		}

		private void UpdateText(SearchFilterModelDictionaryItemModelDto[] selectedModels, ConstantModelDto[] generations)
		{
			// A title is built only when models, generations and SelectedMarks are all non-empty;
			// otherwise Value gets the fallback text.
			var title = selectedModels.NotNullAndAny() && generations.NotNullAndAny() && SelectedMarks.NotNullAndAny()
				? string.Join(" · ", GetGenerationFilterTitle(selectedModels, generations))
				: null;

			if (selectedModels.IsNullOrEmpty())
			{
				IsEnabled = false;
			}

			Value = title ?? "Любое";
			// Value is raised explicitly after assignment so bound views refresh.
			this.RaisePropertyChanged(nameof(Value));
		}

		/// <summary>
		/// Yields one or more segments per mark, which are joined with " · ". Models belong to a
		/// mark when IntValue equals the mark Id, and generations belong to a model by ModelId.
		/// With marks A and B, where model m1 under A has generations g1 and g2, and model m2 under
		/// A has none, the segments are "g1, g2", "Все A m2" and "Все B".
		/// </summary>
		private IEnumerable<string> GetGenerationFilterTitle(SearchFilterModelDictionaryItemModelDto[] selectedModels,
			ConstantModelDto[] generations)
		{
			var marks = SelectedMarks;
			var i = 0;

			while (i < marks.Length)
			{
				var mark = marks[i];
				var modelsByMark = selectedModels.Where(item => item.IntValue == mark.Id).ToArray();

				// if no model by current mark selected will show only one element
				if (modelsByMark.Any() is false)
				{
					yield return $"Все {mark.Name}";
					++i;
					continue;
				}

				foreach (var model in modelsByMark)
				{
					var listToShow = generations.Where(g => g.ModelId == model.Id && g.Name != null).Select(g => g.Name).ToList();

					if (listToShow.Any() == false)
					{
						yield return $"Все {mark.Name} {model.Name}";
						continue;
					}

					yield return string.Join(", ", listToShow);
				}

				++i;
			}
		}

		public void Restrict(FilterRestrictionsDto restrictions)
		{
			if (restrictions == null)
				return;

			AvailableModels = restrictions.ModelsIds;

			// The filter becomes required only when the restrictions list model ids; the error
			// template is set either way.
			IsRequired = restrictions.ModelsIds.IsNotNullOrEmpty();

			CommonErrorMessageTemplate = "Выбранные модели недоступны по условиям подключенного тарифа";
		}

		public bool CheckValid()
		{
			return ValidateIfNeeded();
		}

		public void Update(FilterDictionaryModelDto filterDictionary, FilterModelDto filterModel)
		{
			if (filterDictionary == null || filterModel == null)
				return;

			// Replaces the dictionary first, then re-applies the filter's ids against it without
			// notifying or validating.
			Models = filterDictionary.Models;
			UpdateSelectedItemsFromFilterDictionary(filterModel.ModelIdList, filterModel.GenerationIdList, false, false);
		}
	}
}
