/*
 * Bindable list item describing a report with its title, text, image, date and state flags. Its
 * SelectCommand hands the item itself to a callback supplied at construction.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.Models
{
	public class AutotekaReportDescription : BaseViewModel
	{
		/// <summary>
		/// The callback receives this instance. If it is null, running SelectCommand throws a
		/// NullReferenceException.
		/// </summary>
		private readonly Func<AutotekaReportDescription, Task> _selectAction;

		public AutotekaReportDescription(Func<AutotekaReportDescription, Task> selectAction)
		{
			_selectAction = selectAction;
			// The command wraps the async SelectAsync through a project extension.
			SelectCommand = this.CreateCommandFromTask(SelectAsync);
		}
		public int CheckId { get; }
		public string Title { get; set; }

		public string Description { get; set; }

		public string ImageSource { get; set; }

		public bool IsLite { get; set; }

		public bool IsProgress { get; set; }

		public bool IsError { get; set; }

		public string Date { get; set; }

		public ICommand SelectCommand { get; }

		public bool HideVin { get; set; }

		private async Task SelectAsync()
		{
			await _selectAction.Invoke(this);
		}
	}
}
