/*
 * Backs a time-picker overlay: UpdateData seeds Time from the navigation parameter, and
 * ApplyCommand stores the chosen time as the overlay's TimeSpan? result and then hides it.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Popups
{
    public class SelectTimeBackdropPageViewModel : BaseOverlayVm<SelectTimeBackdropPageNavigationParameter, TimeSpan?>
    {
        #region Properties

        public ICommand ApplyCommand { get; }

        [Reactive]
        public TimeSpan? Time { get; set; }

        #endregion

        public SelectTimeBackdropPageViewModel()
        {
            ApplyCommand = this.CreateCommandFromTask(ApplyAsync);
        }

        public override void UpdateData(SelectTimeBackdropPageNavigationParameter parameter)
        {
            // Falls back to the current local time of day when the parameter or its Time is null,
            // so Time is never null after this call.
            Time = parameter?.Time ?? DateTime.Now.TimeOfDay;
        }

        private Task ApplyAsync()
        {
            Result = Time;
            return HideAsync();
        }
    }
}
