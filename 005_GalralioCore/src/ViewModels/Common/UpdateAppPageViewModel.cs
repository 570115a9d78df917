/*
 * A page view model that owns one update-app control view model, created in the constructor and
 * exposed read-only.
 */
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Controls;

namespace Galralio.Core.ViewModels.Common
{
    public class UpdateAppPageViewModel : BasePageViewModel
    {
        public UpdateAppPageViewModel()
        {
            UpdateAppViewModel = new UpdateAppControlViewModel();
        }

        public UpdateAppControlViewModel UpdateAppViewModel { get; }
    }
}
