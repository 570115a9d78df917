/*
 * Represents one tappable list row with display texts and an optional numeric value and id. Open
 * and "more actions" taps are delegated to callbacks supplied by the owner, and each receives this
 * row.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Controls.Items
{
	public class ListItemViewModel : BaseViewModel
	{
		private Func<ListItemViewModel, Task> _openItemFunc;
		private Func<ListItemViewModel, Task> _moreActionsFunc;
		
		public ListItemViewModel(Func<ListItemViewModel, Task> openItemFunc,
			Func<ListItemViewModel, Task> moreActionsFunc = null)
		{
			_openItemFunc = openItemFunc;
			_moreActionsFunc = moreActionsFunc;
			OpenCommand = this.CreateCommandFromTask(OpenAsync);
			// When no callback is given, MoreActionsCommand stays null, so a bound "more" button
			// has no command.
			if (moreActionsFunc != null)
			{
				MoreActionsCommand = this.CreateCommandFromTask(MoreAsync);
			}
		}

		[Reactive]
		public string Title { get; set; }

		[Reactive]
		public string Subtitle { get; set; }

		[Reactive]
		public string RightSubtitle { get; set; }

		[Reactive]
		public string ImageSource { get; set; }

		[Reactive]
		public bool IsClicked { get; private set; }

		public ICommand OpenCommand { get; }
		public ICommand MoreActionsCommand { get; }
		public int? RightValue { get; set; }
		public int? Id { get; set; }

		/// <summary>
		/// IsClicked is true for as long as the callback's task runs. The finally block clears it
		/// even if the callback throws.
		/// </summary>
		private async Task OpenAsync()
		{
			try
			{
				IsClicked = true;
				await _openItemFunc.Invoke(this);
			}
			finally
			{
				IsClicked = false;
			}
		}

		private async Task MoreAsync()
		{
			try
			{
				IsClicked = true;
				// The command exists only when a callback was supplied, so this guard is a
				// fallback.
				if (_moreActionsFunc == null)
				{
					return;
				}
				await _moreActionsFunc.Invoke(this);
			}
			finally
			{
				IsClicked = false;
			}
		}
	}
}
