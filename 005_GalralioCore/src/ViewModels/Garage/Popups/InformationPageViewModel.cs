/*
 * Information popup that takes no parameter, returns no result and loads no data.
 */
using System.Reactive;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Garage.Popups
{
    public class InformationPageViewModel : BaseOverlayVm<Unit, Unit>
    {
        public override void UpdateData(Unit parameter)
        {
        }
    }
}
