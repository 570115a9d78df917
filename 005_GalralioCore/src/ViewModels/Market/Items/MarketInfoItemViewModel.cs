/*
 * Presents a market info record as a selectable item whose text and icon colors come from the
 * shared core colors and are refreshed whenever the app theme changes. The constructor copies Id
 * and Description, sets the colors once, and then subscribes to the theme stream. That
 * subscription is disposed together with the item's other subscriptions.
 */
using System.Drawing;
using System.Reactive.Disposables;
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.Models.RestResponses.Market;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Market.Items
{
    public class MarketInfoItemViewModel : SelectableItemVm<MarketInfoModel>
    {
        /// <summary>
        /// A null item is tolerated here: the null-conditional reads leave the name, Id and
        /// Description null.
        /// </summary>
        public MarketInfoItemViewModel(MarketInfoModel item, System.Func<SelectableItemVm<MarketInfoModel>, System.Threading.Tasks.Task> select)
            : base(item, item?.Name, select)
        {
            Id = item?.Id;
            Description = item?.Description;
            UpdateColors();
            // If the shared provider or its theme observable is null, the whole chain is skipped,
            // so the colors stay as they were set above.
            HProvider.Shared?.RequestedThemeObservable?.Subscribe(ThemeChanged).DisposeWith(SubscriptionDisposables);
        }

        public string Id { get; }
        public string Description { get; }
        [Reactive] public Color TextColor { get; private set; }
        [Reactive] public Color IconColor { get; private set; }

        private void UpdateColors()
        {
            TextColor = CoreColors.TextPrimary;
            IconColor = CoreColors.TextTertiary;
        }

        /// <summary>
        /// The theme value is not used; the colors are simply re-read from CoreColors.
        /// </summary>
        private void ThemeChanged(HOSAppTheme theme)
        {
            UpdateColors();
        }
    }
}
