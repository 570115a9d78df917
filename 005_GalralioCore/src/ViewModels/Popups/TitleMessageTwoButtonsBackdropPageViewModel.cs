/*
 * Reuses MessageButtonBackdropPageViewModel unchanged: its constructor is empty and UpdateData
 * only forwards the parameter to the base implementation.
 */
using Galralio.Core.Navigation.Parameters;

namespace Galralio.Core.ViewModels.Popups
{
    public class TitleMessageTwoButtonsBackdropPageViewModel : MessageButtonBackdropPageViewModel
    {
        public TitleMessageTwoButtonsBackdropPageViewModel()
        {
        }

        public override void UpdateData(MessageButtonBackdropPageNavigationParameter parameter)
        {
            base.UpdateData(parameter);
        }
    }
}
