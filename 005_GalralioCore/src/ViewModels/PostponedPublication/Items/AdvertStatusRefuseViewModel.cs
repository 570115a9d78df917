/*
 * Pairs a status type, fixed at construction, with a toggle control over five fixed reason labels;
 * the status never changes, while Options is settable and can be replaced.
 */
using Galralio.Core.Enums;
using Galralio.Core.ViewModels.Base.Items;
using Galralio.Core.ViewModels.Controls;

namespace Galralio.Core.ViewModels.PostponedPublication.Items
{
    /// <summary>
    /// Reason of a refusal, picked from Options.
    /// </summary>
    public class AdvertStatusRefuseViewModel : BaseItemViewModel, IAdvertStatusDetail
    {
        public AdvertStatusRefuseViewModel(FavoriteAdvertStatusType statusType)
        {
            StatusType = statusType;
            // The item type is string, so the picked item is the reason text itself.
            Options = new ToggleControlViewModel<string>(string.Empty,
                new[] { "Дорого", "Плохое состояние", "Продан", "Не дозвонился", "Другое" });
        }

        public FavoriteAdvertStatusType StatusType { get; }

        public ToggleControlViewModel<string> Options { get; set; }
    }
}
