/*
 * Drives the car brand (mark) filter: it offers the dictionary manager's marks, holds the chosen
 * mark ids and an exclude flag, and copies them to and from FilterModelDto. When the selection
 * changes through FillFrom, the model and generation filters get the same marks, and they are
 * switched off when no mark is chosen. Restrict and CheckIsValid work as a pair: Restrict stores
 * the allowed marks and CheckIsValid later tests the selection against them. Update narrows both
 * the offered marks and the selected ids to the marks that the filter dictionary allows. Clear
 * resets this filter, the model and generation filters, and the page's action text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Common.Logger;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestResponses.FilterModels;
using Galralio.Core.Models.RestResponses.PromoCodes;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Controls;
using Galralio.Core.ViewModels.Search.Base;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Common.Filters
{
	public class BrandFilterItemViewModel : ConstantModelItemsFilterItemViewModel, IFilterViewModel, IFilterRestricted, IFilterWithDictionary
	{
		/// <summary>
		/// Owning page; Clear writes its MarksAndModelsActionText.
		/// </summary>
		private readonly BaseFilterPageViewModel _baseFilterPageViewModel;
		private readonly IDictionaryManager _dictionaryManager;
		/// <summary>
		/// Dependent model filter; it receives the selected marks and is made unavailable when none
		/// are chosen.
		/// </summary>
		private readonly ModelFilterItemViewModel _models;
		/// <summary>
		/// Dependent generation filter, kept in step with the model filter.
		/// </summary>
		private readonly GenerationFilterItemViewModel _generations;

		/// <summary>
		/// Never null: it starts empty and SetRecommendations turns a null argument into an empty
		/// array.
		/// </summary>
		public IEnumerable<RecommendedBrandsDto> Recommendations { get; private set; } =
			Array.Empty<RecommendedBrandsDto>();

		[Reactive]
		public bool IsBrandsExclude { get; set; }

		/// <summary>
		/// Mark ids allowed by the last Restrict call; null or empty means CheckIsValid accepts any
		/// selection.
		/// </summary>
		public HashSet<int> AvailableBrands { get; set; }

		public BrandFilterItemViewModel(
			IDictionaryManager dictionaryManager,
			string title,
			ModelFilterItemViewModel modelFilterItemViewModel,
			GenerationFilterItemViewModel generationFilterItemViewModel,
			BaseFilterPageViewModel baseFilterPageViewModel,
			string placeholder = null,
			Func<Task> tap = null,
			IObservable<bool> canExecute = null)
			: base(title, placeholder, tap, canExecute)
		{
			_baseFilterPageViewModel = baseFilterPageViewModel;
			_dictionaryManager = dictionaryManager;
			_models = modelFilterItemViewModel;
			_generations = generationFilterItemViewModel;
			// The full mark list from the dictionary manager is offered until Update narrows it.
			SetItems(_dictionaryManager.Marks.Values);
		}

		public FilterActionsViewModel FilterActionsViewModel { get; set; }

		public void SetRecommendations(IEnumerable<RecommendedBrandsDto> recommendations)
		{
			Recommendations = recommendations ?? Array.Empty<RecommendedBrandsDto>();
		}

		public void FillFrom(SelectBrandPageViewModelNavigationResult result, bool needToNotify = true)
		{
			if (result == null)
				return;


			// True when the incoming exclude flag differs from the current one, so a changed flag
			// alone also rebuilds the selection.
			var isBrandsExcludeSame = !(IsBrandsExclude == result.IsBrandsExclude);

			IsBrandsExclude = result.IsBrandsExclude;

			// The non-short-circuit | evaluates both sides; when SelectedItems is null (nothing
			// chosen yet) the left side is null and counts as a change.
			if ((!SelectedItems?.ToArray().Compare(result.SelectedMarks) | isBrandsExcludeSame) != false)
			{
				// When nothing changed, the else branch only raises a change notification and the
				// selection is left as it is.
				var markIds = result.SelectedMarks.VerifyToIdsArray();

				// With no marks chosen, the model and generation filters cannot offer anything, so
				// both are switched off.
				if (markIds.IsNullOrEmpty())
				{
					_models.IsAvailable = false;
					_generations.IsAvailable = false;
				}

				// A null id list becomes an empty array, so the selection is cleared rather than
				// left unchanged.
				SetSelectedItems(markIds ?? Array.Empty<int>(), needToNotify, false);

				// Both dependent filters read SelectedItems after SetSelectedItems has run, so
				// they see the new selection.
				_models.SelectedMarks = SelectedItems?.ToArray();
				_generations.SelectedMarks = SelectedItems?.ToArray();
			}
			else
				NotifySomethingChanged();
		}

		public Task FillFromAsync(FilterModelDto filterModel, CancellationToken cancellationToken = default)
		{
			if (filterModel == null)
				return Task.CompletedTask;

			SetSelectedItems(filterModel.MarkIdList, false, true);
			// A null IsBrandsExclude in the DTO counts as false.
			IsBrandsExclude = filterModel.IsBrandsExclude == true;

			return Task.CompletedTask;
		}

		public void FillTo(FilterModelDto filterModel)
		{
			if (filterModel == null)
				return;

			// A null selection is written as an empty id array, never as null.
			filterModel.MarkIdList = SelectedItems?.Select(item => item.Id).ToArray() ?? Array.Empty<int>();
			filterModel.IsBrandsExclude = IsBrandsExclude;
		}

		public bool IsFilterTheSame(FilterModelDto filterModel)
		{
			if (filterModel == null)
				return false;

			// Equal only when the id lists match and the exclude flags match, with a null DTO flag
			// treated as false.
			return filterModel.MarkIdList.Compare(SelectedItems.VerifyToIdsArray()) &&
				   IsBrandsExclude == (filterModel.IsBrandsExclude == true);
		}

		public void Restrict(FilterRestrictionsDto restrictions)
		{
			if (restrictions == null)
				return;

			AvailableBrands = restrictions.MarksIds;
			// The filter becomes required only when the restriction names at least one mark.
			IsRequired = restrictions.MarksIds.IsNotNullOrEmpty();
			CommonErrorMessageTemplate = "Выбранная марка недоступна по условиям подлюченного тарифа";
		}

		public bool CheckValid()
		{
			return ValidateIfNeeded();
		}

		public void Update(FilterDictionaryModelDto filterDictionary, FilterModelDto filterModel)
		{
			if (filterDictionary == null)
				return;

			if (filterModel == null)
				return;

			var marksIds = Array.Empty<int>();
			if (filterModel.MarkIdList != null)
				marksIds = filterModel.MarkIdList.VerifyToArray();

			// Example: the filter holds marks [3, 7] and the dictionary allows [7, 9]; the
			// selection becomes [7] and only marks 7 and 9 are offered. Without a dictionary mark
			// list, all marks and the stored ids are kept.
			var marks = _dictionaryManager.Marks.Values.ToArray();
			if (filterDictionary.Marks != null)
			{
				marksIds = marksIds.Intersect(filterDictionary.Marks).VerifyToArray();

				marks = marks.Where(item => filterDictionary.Marks?.Contains(item.Id) == true).ToArray();
			}

			UpdateConstantModelItems(marksIds, marks);
		}

		protected override bool CheckIsValid()
		{
			try
			{
				// No restriction or no selection means valid; otherwise at least one chosen mark
				// must be allowed. With AvailableBrands {1, 2}, the selection [2, 5] is valid and
				// [5] is not.
				if (AvailableBrands.IsNullOrEmpty() || SelectedItems.IsNullOrEmpty())
					return true;

				return !AvailableBrands.Intersect(SelectedItems.VerifyToIdsArray()).IsNullOrEmpty();
			}
			catch (Exception e)
			{
				// An exception is logged and the filter counts as valid, so it does not block the
				// page.
				logger.Error(e);
				return true;
			}
		}

		protected override void Clear()
		{
			UpdateConstantModelItems(null, null);
			// The generation filter is cleared before the model filter, and a null command is
			// skipped.
			new[] { _generations.ClearCommand, _models.ClearCommand }.InvokeForEach(item => ((ICommand)item)?.Execute(null));

			_generations.IsAvailable = false;
			_models.IsAvailable = false;

			// The exclude flag is reset along with the selection, so a cleared filter starts in
			// include mode.
			IsBrandsExclude = false;

			_baseFilterPageViewModel.MarksAndModelsActionText = "Марки, модели, поколения";
		}
	}
}
