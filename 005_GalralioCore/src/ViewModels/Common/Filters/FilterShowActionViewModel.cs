/*
 * Holds the state of the show-results action: the ad count as text and as a number, a flag for
 * counting in progress, and its commands.
 */
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Reactive;
using System.Windows.Input;

namespace Galralio.Core.ViewModels.Common.Filters
{
	public class FilterShowActionViewModel : BaseViewModel
	{
		public FilterShowActionViewModel()
		{
			// The text starts empty, not null, so bindings have a value before the first count
			// arrives.
			CountOfAdsString = string.Empty;
		}

		[Reactive]
		public string CountOfAdsString { get; set; }

		[Reactive]
		public int? CountOfAds { get; set; }

		[Reactive]
		public bool IsCountingAds { get; set; }

		public ICommand ShowCommand { get; set; }

		public ReactiveCommand<Unit, Unit> OnFilterChangedCallbackCommand { get; set; }
	}
}
