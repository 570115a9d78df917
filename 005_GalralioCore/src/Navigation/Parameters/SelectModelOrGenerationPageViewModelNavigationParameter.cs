/*
 * Settable bag of inputs for a page that selects models or generations. It holds candidate and
 * selected models, selected marks and generations, a title, and optional filter view models.
 */
using System.Collections.Generic;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.ViewModels.Common.Filters;

namespace Galralio.Core.Navigation.Parameters
{
	public class SelectModelOrGenerationPageViewModelNavigationParameter : INavigationParameter
	{
		public SearchFilterModelDictionaryItemModelDto[] Models { get; set; }
		public SearchFilterModelDictionaryItemModelDto[] SelectedModels { get; set; }
		public ConstantModelDto[] SelectedMarks { get; set; }
		public ConstantModelDto[] SelectedGenerations { get; set; }
		/// <summary>
		/// Optional set of model ids. It and the four view model properties below are marked
		/// nullable and may be left unset.
		/// </summary>
		public HashSet<int>? AvailableModels { get; set; }

		public string Title { get; set; }
		/// <summary>
		/// Both flags default to true, so an object initializer must set them to false explicitly
		/// to turn them off.
		/// </summary>
		public bool AllowMultiSelectModels { get; set; } = true;

		public bool IsModels { get; set; } = true;

		public BrandFilterItemViewModel? BrandFilterItem { get; set; }

		public ModelFilterItemViewModel? ModelsFilterItemViewModel { get; set; }

		public GenerationFilterItemViewModel? GenerationsFilterItemViewModel { get; set; }

		public FilterActionsViewModel? FilterActionsViewModel { get; set; }
	}
}
