using System.Reactive;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Models.RestResponses.PromoCodes;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;

namespace Galralio.Core.ViewModels.Settings
{
    /// <summary>
    /// Panel shown when an entered promo code is found: its description and a button that copies
    /// the code and answers ButtonClick so the caller opens the tariffs.
    /// </summary>
    public class PromoCodeFoundViewModel : BaseOverlayVm<PromoCodeModel, PromoCodeReturnModel>
    {
        private PromoCodeModel _promoCode;

        public PromoCodeFoundViewModel()
        {
            CopyAndGoCommand = this.CreateCommandFromTask(CopyAndGoAsync);
        }

        public string Description { get; private set; }

        public string ActionText { get; private set; } = "Скопировать и перейти к тарифам";

        public ReactiveCommand<Unit, Unit> CopyAndGoCommand { get; }

        public override void UpdateData(PromoCodeModel parameter)
        {
            _promoCode = parameter;
            Description = parameter?.Description ?? parameter?.ShortDescription;
        }

        private async Task CopyAndGoAsync()
        {
            if (!string.IsNullOrEmpty(_promoCode?.PromoCode))
                await HProvider.Shared.ClipboardSetTextAsync(_promoCode.PromoCode);

            SetResult(new PromoCodeReturnModel { ButtonClick = true });
            await HideAsync();
        }
    }
}
