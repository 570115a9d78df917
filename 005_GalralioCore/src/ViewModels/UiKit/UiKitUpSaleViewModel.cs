/*
 * Offers three commands that each open the same up-sale backdrop on the page overlay layer. They
 * differ only in the fixed sample texts and the image name they pass. Each handler builds a new
 * response model, wraps it in a navigation parameter and awaits the navigation manager's backdrop
 * call.
 */
using Galralio.Core.Enums;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Models.RestResponses.Search;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Galralio.Core.ViewModels.UiKit
{
    public class UiKitUpSaleViewModel : BasePageViewModel
    {
        #region -- Private properties --

        private readonly IAccountManager _accountManager;

        #endregion

        #region -- Public properties --

        public ICommand AutotekaPopupCommand { get; }

        public ICommand SavedSearchPopupCommand { get; }

        public ICommand PrecheckAutotekaPopupCommand { get; }

        #endregion

        #region -- Constructor --

        public UiKitUpSaleViewModel(IAccountManager accountManager)
        {
            _accountManager = accountManager;

            // Each command wraps an async handler through CreateCommandFromTask, and none is given
            // a can-execute stream.
            AutotekaPopupCommand = this.CreateCommandFromTask(ShowAutotekaPopupAsync);
            SavedSearchPopupCommand = this.CreateCommandFromTask(SavedSearchPopupAsync);
            PrecheckAutotekaPopupCommand = this.CreateCommandFromTask(ShowPrecheckAutotekaPopupAsync);
        }

        #endregion

        #region -- Private helpers --

        private async Task ShowAutotekaPopupAsync()
        {
            var upSalePopupParameter = new UpSaleNavigationParameter(new UpSaleModelResponse
            {
                Title = "Предпроверка и\u00A0фильтры от\u00A0Автотеки в\u00A0тарифе «Бизнес»",
                Description = "Помогут отсеять проблемные авто, например: с\u00A0крупными ДТП, в\u00A0залоге или\u00A0после работы в\u00A0такси",
                ButtonText = $"Сменить тариф за\u00A0{4249}",
                InfoTitle = "Доплатите, чтобы\u00A0повысить тариф",
                InfoDescription = "Остаток по\u00A0текущему тарифу пойдёт \nв\u00A0счёт оплаты нового",
                Image = "ImgAutotekaInfoPreCheck"
            });
            // All three handlers use the same overlay layer, so only the model content changes
            // between popups.
            await NavigationManager.ShowUpSaleBackdropPageAsync(upSalePopupParameter, OverlayLayer.Page);
        }

        private async Task SavedSearchPopupAsync()
        {
            // Unlike the other two handlers, this one writes the price as literal text with a
            // currency sign, and it gives no image name.
            var upSalePopupParameter = new UpSaleNavigationParameter(new UpSaleModelResponse
            {
                Title = "20 сохранённых поисков в\u00A0тарифе «Комфорт»",
                Description = "Не придётся настраивать фильтры вручную каждый раз",
                ButtonText = $"Перейти к оплате 2 249\u00A0₽",
                InfoTitle = "Чтобы перейти, доплатите 2 249 ₽",
                InfoDescription = "Чем больше дней осталось в текущем \nтарифе, тем меньше доплата",
                Image = ""
            });
            await NavigationManager.ShowUpSaleBackdropPageAsync(upSalePopupParameter, OverlayLayer.Page);
        }

        private async Task ShowPrecheckAutotekaPopupAsync()
        {
            // The button and info texts are the same as in the first handler; only the title,
            // description and image differ.
            var upSalePopupParameter = new UpSaleNavigationParameter(new UpSaleModelResponse
            {
                Title = "Предпроверка от\u00A0Автотеки доступна в\u00A0тарифе «Бизнес»",
                Description = "Покажет ДТП, скрутку пробега, работу в\u00A0такси, ограничения и\u00A0многое другое",
                ButtonText = $"Сменить тариф за\u00A0{4249}",
                InfoTitle = "Доплатите, чтобы\u00A0повысить тариф",
                InfoDescription = "Остаток по\u00A0текущему тарифу пойдёт \nв\u00A0счёт оплаты нового",
                Image = string.Empty
            });
            await NavigationManager.ShowUpSaleBackdropPageAsync(upSalePopupParameter, OverlayLayer.Page);
        }

        #endregion
    }
}
