using Galralio.Core.Enums;
using Galralio.Core.ViewModels.Base.Items;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.PostponedPublication.Items
{
    /// <summary>
    /// Price entered for a status (desired or redemption price), kept as the typed text.
    /// </summary>
    public class AdvertStatusWithPriceViewModel : BaseItemViewModel, IAdvertStatusDetail
    {
        public AdvertStatusWithPriceViewModel(FavoriteAdvertStatusType statusType)
        {
            StatusType = statusType;
        }

        public FavoriteAdvertStatusType StatusType { get; }

        public string PlaceHolder { get; set; }

        public string Title { get; set; }

        public string Tip { get; set; }

        [Reactive] public string PriceWanted { get; set; }
    }
}
