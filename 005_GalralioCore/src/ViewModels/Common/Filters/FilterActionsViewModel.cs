/*
 * Groups the show and continue action view models that a filter page uses.
 */
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Common.Filters
{
	public class FilterActionsViewModel : BaseViewModel
	{
		public FilterShowActionViewModel ShowActionViewModel { get; set; }

		public FilterContinueActionViewModel ContinueActionViewModel { get; set; }
	}
}
