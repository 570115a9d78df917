/*
 * Holds display state for a subscription status section: whether a tariff exists, its end date, an
 * image URL and whether purchase is enabled. [Reactive] properties raise change notifications. The
 * constructor fills them from its arguments and user settings and wires the command to
 * OpenSubscriptionPageAsync.
 */
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Common;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Home.Sections
{
    public class SubscriptionStatusSectionViewModel : BaseViewModel
    {
        public SubscriptionStatusSectionViewModel(bool isExistTariff = false, string endDate = null,
            string imgUrl = null)
        {
            IsExistTariff = isExistTariff;
            EndDate = endDate;
            ImgUrl = imgUrl;

            OpenSubscriptionPageCommand = this.CreateCommandFromTask(OpenSubscriptionPageAsync);
            // The tariff colour starts as the background colour and can only be changed from
            // inside this class.
            CurrentTariffColor = CoreColors.BackgroundColor;
            // Purchase availability is read once at construction and is not refreshed later.
            IsPurchaseEnable = SettingsService.UserInfo.IsPurchaseEnable();
        }

        [Reactive]
        public Color CurrentTariffColor { get; private set; }

        [Reactive]
        public bool IsExistTariff { get; set; }

        [Reactive]
        public bool IsPurchaseEnable { get; set; }

        [Reactive]
        public bool IsPro { get; set; }

        [Reactive]
        public string EndDate { get; set; }

        [Reactive]
        public string ImgUrl { get; set; }

        public ICommand OpenSubscriptionPageCommand { get; }

        private Task OpenSubscriptionPageAsync()
        {
            return Task.CompletedTask;
        }
    }
}
