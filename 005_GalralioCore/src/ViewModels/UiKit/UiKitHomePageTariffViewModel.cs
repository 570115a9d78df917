/*
 * Shows three sample subscription status sections and two sample dialogs for the UI kit. The
 * constructor stores its services, assigns the sections through ChangeItem, and then creates one
 * command per dialog. One command opens a confirm dialog without waiting for it. The other awaits
 * a dark popup that lists tariff benefits.
 */
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Extensions;
using System.Windows.Input;
using System.Threading.Tasks;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Home.Sections;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Managers.Account;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Navigation;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.UiKit;

public class UiKitHomePageTariffViewModel : BasePageViewModel
{
    #region -- Dependencies --
    
    /// <summary>
    /// Shows every dialog on this page.
    /// </summary>
    private readonly IDialogsService _dialogsService;
    private readonly IAccountManager _accountManager;
    private readonly IAuthorizationService _authorizationService;
    #endregion

    #region -- Public properties --

    public ICommand OpenPopupCommand { get; }
    public ICommand Open2PopupCommand { get; }
    [Reactive] public SubscriptionStatusSectionViewModel? SubscriptionSection { get; set; }
    [Reactive] public SubscriptionStatusSectionViewModel? SubscriptionSection2 { get; set; }
    [Reactive] public SubscriptionStatusSectionViewModel? SubscriptionSection3 { get; set; }
    #endregion
    
    #region -- Constructors --
    
    public UiKitHomePageTariffViewModel(IDialogsService dialogsService,IAccountManager accountManager, IAuthorizationService authorizationService)
    {
        _dialogsService = dialogsService;
        _accountManager = accountManager;
        _authorizationService = authorizationService;
        
        // The sections are assigned before the commands are created. ChangeItem touches only the
        // section properties, so this order does not affect the commands.
        ChangeItem();
        
        OpenPopupCommand = this.CreateCommandFromTask(OpenPopupAsync);
        Open2PopupCommand = this.CreateCommandFromTask(Open2PopupAsync);
    }

    #endregion
    
    #region -- Private helpers --
    
    private void ChangeItem()
    {
        // Three sample states. The first passes false with no text. The other two pass true, each
        // with a different label text, so the section can be compared with and without its text.
        SubscriptionSection = new SubscriptionStatusSectionViewModel(false, null);
        SubscriptionSection2 = new SubscriptionStatusSectionViewModel(true, "до 12 фев 2024");
        SubscriptionSection3 = new SubscriptionStatusSectionViewModel(true, "закончится завтра");
    }

    /// <summary>
    /// NewConfirmAsync takes its many settings by position, so each null, -1 and flag must keep its
    /// slot. Shifting one argument would bind a value to the wrong parameter without any warning
    /// when the types still match.
    /// </summary>
    private async Task OpenPopupAsync()
    {
        // The returned task is handed to FireAndForget instead of being awaited. As a result, the
        // command completes without waiting for the dialog's result.
        _dialogsService.NewConfirmAsync( "60be8799-a0d3-45b4-ad55-15562dd6f375",  "Тариф ПРО закончился",
            "У вас снова действуют ограничения :(\n\n"
            + "Тысячи пользователей уже выбрали свой тариф и эффективно используют функции Galralio в работе – не отставайте и вы!",
            "Перейти в тарифы", null, null, null, null, -1, null,
            HTextAlignment.Center, HTextAlignment.Center, null, null, OverlayLayer.Page,
            CoreColors.TextColor, CoreColors.PrimaryButtonTextColor, null, false, 24d, 14d,
            null, null, -1, null).FireAndForget();
    }

    private async Task Open2PopupAsync()
    {
        // Named arguments leave every other OpenDarkPopup setting at its optional default. The
        // message separates paragraphs with blank lines and puts each benefit on its own line.
        await _dialogsService.OpenDarkPopup(title: "Сейчас вы\u00A0не\u00A0сможете перейти по\u00A0объявлению",
                message:
                "Это ограничение бесплатной версии. Подключите любой тариф, чтобы получить бесконечное количество переходов.\n\n"
                + "Вот что есть в тарифах:\n\n"
                + "- Моментальная выдача объявлений\n"
                + "- Мини-отчеты Автотеки\n"
                + "- Телеграм-бот, который отслеживает новые предложения\n"
                + "- Безлимитный доступ к контактам продавцов",
                textButton: "Выбрать тариф");
    }

    private async Task ContinueTariffAsync()
    {
        ClickstreamProvider.Instance.Send(new LorvitraDemoPeriodOpenV1());
        var result = await _accountManager.ActivateTrialTariffAsync();
        if (result)
            await _authorizationService.CheckAuthAsync();
        else
            await _dialogsService.NewConfirmAsync(
                string.Empty,
                "Не удалось активировать пробный период. Попробуйте позже.",
                "Понял", null, null, null, null, null, -1, null,
                HTextAlignment.Center, HTextAlignment.Center, null, null, OverlayLayer.Page,
                null, null, null, false, 20d, 18d,
                null, null, -1, null);
                
        var pageName = RegistrationViews.GetPageName(GetType());
        ClickstreamProvider.Instance.Send(new LorvitraMainTariffV1(pageName));
        await NavigationManager.RemoveBetweenCurrentAndRootAsync(this);
        await NavigationManager.CloseAsync(this);
        await NavigationManager.ShowTrialTariffBackdropPageAsync();
    }
    
    #endregion
}
