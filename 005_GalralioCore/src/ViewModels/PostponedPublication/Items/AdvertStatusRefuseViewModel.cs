using Galralio.Core.Enums;
using Galralio.Core.ViewModels.Base.Items;
using Galralio.Core.ViewModels.Controls;

namespace Galralio.Core.ViewModels.PostponedPublication.Items
{
    /// <summary>
    /// Reason of a refusal, picked from Options. No list of reasons comes with the app, so Options
    /// stays empty until one is given.
    /// </summary>
    public class AdvertStatusRefuseViewModel : BaseItemViewModel, IAdvertStatusDetail
    {
        public AdvertStatusRefuseViewModel(FavoriteAdvertStatusType statusType)
        {
            StatusType = statusType;
        }

        public FavoriteAdvertStatusType StatusType { get; }

        public ToggleControlViewModel<string> Options { get; set; }
    }
}
