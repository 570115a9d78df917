/*
 * Holds the display data for the user's current tariff: its name, expiry texts, counts and
 * visibility flags for lite and full checks, trial status and an optional promo-code description.
 */
using Galralio.Core.ViewModels.Base.Items;
using ReactiveUI.Fody.Helpers;
using Galralio.Core.Extensions;

namespace Galralio.Core.ViewModels.Tariffs.Items
{
    public class CurrentTariffItemViewModel : BaseItemViewModel
    {
        public string Name { get; set; }

        /// <summary>
        /// ValidTo is the only property here marked [Reactive], so it is the one that notifies a
        /// bound view when it changes after the item is shown.
        /// </summary>
        [Reactive]
        public string ValidTo { get; set; }

        public string DelayValidTo { get; set; }

        public bool ShowFullChecks { get; set; }

        public bool ShowLiteChecks { get; set; }

        public int LiteChecksCount { get; set; }

        public int FullChecksCount { get; set; }

        public bool IsTrialTariff { get; set; }
        public string PromocodeDescription { get; set; }
        /// <summary>
        /// Computed on each read from PromocodeDescription, which is not reactive, so it raises no
        /// change notification of its own.
        /// </summary>
        public bool IsPromoCodeDescriptionAvailable => PromocodeDescription.IsNotNullOrEmpty();
    }
}
