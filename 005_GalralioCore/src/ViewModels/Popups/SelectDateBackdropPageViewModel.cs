/*
 * Lets the user pick a date within a range and returns it as the overlay result when the user
 * applies it.
 */
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Galralio.Core.ViewModels.Popups
{
    public class SelectDateBackdropPageViewModel : BaseOverlayVm<SelectDateBackdropPageNavigationParameter, DateTime?>
    {
        public SelectDateBackdropPageViewModel()
        {
            // These defaults allow any date from now onward until UpdateData narrows the range.
            MinDate = DateTime.Now;
            MaxDate = DateTime.MaxValue;
            ApplyCommand = this.CreateCommandFromTask(ApplyAsync, debounceMs: 500);
        }

        [Reactive]
        public DateTime MinDate { get; private set; }

        [Reactive]
        public DateTime MaxDate { get; private set; }

        public ICommand ApplyCommand { get; }

        [Reactive]
        public DateTime? Date { get; set; }

        public override void UpdateData(SelectDateBackdropPageNavigationParameter parameter)
        {
            // A null parameter, or any null field in it, falls back to now or to
            // DateTime.MaxValue, so Date starts at the current time unless the parameter gives
            // one.
            MinDate = parameter?.MinDate ?? DateTime.Now;
            MaxDate = parameter?.MaxDate ?? DateTime.MaxValue;
            Date = parameter?.Date ?? DateTime.Now;
        }

        private Task ApplyAsync()
        {
            // Result is assigned directly before hiding, and it is null if the bound Date was
            // cleared.
            Result = Date;
            return HideAsync();
        }
    }
}
