/*
 * Holds the continue command and a reactive flag saying whether continuing is allowed.
 */
using Galralio.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;
using System.Windows.Input;

namespace Galralio.Core.ViewModels.Common.Filters
{
	public class FilterContinueActionViewModel : BaseViewModel
	{
		public ICommand ContinueCommand { get; set; }

		[Reactive]
		public bool CanContinue { get; set; }
	}
}
