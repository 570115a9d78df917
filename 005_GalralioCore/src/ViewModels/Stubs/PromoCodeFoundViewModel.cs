using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Extensions;
using Galralio.Core.Models.RestResponses.PromoCodes;
using Galralio.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Stubs
{
    /// <summary>
    /// Overlay for a found promo code. UpdateData sets the description and picks the button label
    /// from the number of tariff ids. The copy command sends a clickstream event only for the
    /// single-tariff label, then stores a result with ButtonClick true and hides the overlay.
    /// </summary>
    public class PromoCodeFoundViewModel : BaseOverlayVm<PromoCodeModel, PromoCodeReturnModel>
    {
        public PromoCodeFoundViewModel()
        {
            CopyAndGoCommand = this.CreateCommandFromTask(CopyAndGoAsync);
        }

        public ICommand CopyAndGoCommand { get; }

        public string Description { get; private set; }

        public string ActionText { get; private set; }

        public override void UpdateData(PromoCodeModel parameter)
        {
            Description = parameter.Description;
            // Exactly one tariff id gives the payment label; zero or several give the tariffs
            // label.
            ActionText = parameter.TariffIds.VerifyToArray().Length == 1 ? "Скопировать и перейти к оплате" : "Скопировать и перейти в тарифы";
        }

        private Task CopyAndGoAsync()
        {
            // The label text doubles as the single-tariff flag, so changing the string at
            // UpdateData without changing it here would stop this event.
            if (ActionText == "Скопировать и перейти к оплате")
            {
                ClickstreamProvider.Instance.Send(new LorvitraPromocodeCopyV0());
            }
            
            // Result is assigned before HideAsync is called, so it is already set when the overlay
            // hides.
            Result = new PromoCodeReturnModel
            {
                ButtonClick = true
            };
            return HideAsync();
        }
    }
}
