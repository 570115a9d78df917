/*
 * Empty page view model that adds no state or behaviour to its base class.
 */
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.UiKit
{
    public class UiKitVibrationViewModel : BasePageViewModel
    {
        public UiKitVibrationViewModel()
        {

        }
    }
}
