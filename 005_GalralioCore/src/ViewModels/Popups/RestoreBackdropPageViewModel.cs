/*
 * Shows info from the navigation parameter's ChipsInfoDto and closes the overlay when the restore
 * button is pressed.
 */
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Auction;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;
using System.Windows.Input;

namespace Galralio.Core.ViewModels.Popups
{
    public class RestoreBackdropPageViewModel : BaseOverlayVm<InfoPageNavigationParameter, ChipsInfoDto>
    {
        public RestoreBackdropPageViewModel()
        {
            RestoreCommand = this.CreateCommandFromAction(RestoreAsync, debounceMs: 500);
        }

        public ICommand RestoreCommand { get; }

        public ChipsInfoDto Info { get; set; }

        public override void UpdateData(InfoPageNavigationParameter parameter)
        {
            // A null parameter leaves Info as it was.
            if (parameter == null)
            {
                return;
            }

            Info = parameter.InfoPageDto;
        }

        /// <summary>
        /// Runs synchronously and only hides the overlay; it sets no result.
        /// </summary>
        private void RestoreAsync() => Hide();
    }
}
