/*
 * Builds a UI kit screen with four sample landing header cards and a button that opens an info
 * backdrop. The constructor first creates the backdrop command and then fills the four header
 * items once from fixed sample models. Every card gets the same callback, which navigates to
 * tariff selection. The restore menu flag is read from the user's settings at that same moment,
 * and nothing here refreshes it later.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Models.Dto.Auction;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Home;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.ViewModels.Subscriptions.Items;
using Galralio.Core.Views;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.UiKit;

public class UiKitHeadersViewModel : BasePageViewModel
{
    #region -- Public properties --
    
    public ICommand MoreCarActionsCommand { get; }

    /// <summary>
    /// Four sample headers, each assigned once by ChangeItem. They differ in progress and button
    /// type so each visual state can be seen side by side.
    /// </summary>
    [Reactive] public LandingHeaderItemViewModel? Item { get; set; }
    [Reactive] public LandingHeaderItemViewModel? Item2 { get; set; }
    [Reactive] public LandingHeaderItemViewModel? Item3 { get; set; }
    [Reactive] public LandingHeaderItemViewModel? Item4 { get; set; }
    [Reactive] public bool IsHeaderVisible { get; private set; }
    [Reactive] public bool IsRestoreMenuVisible { get; private set; }

    #endregion

    #region -- Constructors --

    public UiKitHeadersViewModel()
    {        
        MoreCarActionsCommand = this.CreateCommandFromTask(MoreCarActionsAsync);
        ChangeItem();
    }

    #endregion

    #region -- Private helpers --

    private void OnChangeHeaderCommandAsync()
    {
        IsHeaderVisible = !IsHeaderVisible;
    }
    
    private void ChangeItem()
    {
        // True only when user info is loaded and its UseApplePay is true. A null UserInfo falls
        // through the ?? to false.
        IsRestoreMenuVisible = SettingsService.UserInfo?.UseApplePay ?? false;

        // First sample: 93 percent with green progress and ButtonType None, so it has no extend
        // button. The next two drop to 40 yellow and 5 red and switch to ExtendTariff.
        var model = new HeaderInfoModel
        {
            IsDefaultFreeTariff = false,
            TariffId = 21,
            Name = "Старт",
            AdditionalText = "Ещё 29 дней · до 31 февраля, 12:00",
            Progress = new TariffProgressModel
            {
                Percent = 93,
                Color = ColorTypeEnum.Green
            },
            ButtonType = ButtonTypeEnum.None,
            ShowHighlight = false
        };
        
        // BuyTariffCommandAsync is passed as a method group, so every item shares the one
        // navigation to ChooseTariffPageViewModel.
        Item = new LandingHeaderItemViewModel(model, BuyTariffCommandAsync);

        var model2 = new HeaderInfoModel
        {
            IsDefaultFreeTariff = false,
            TariffId = 21,
            Name = "Комфорт",
            AdditionalText = "Ещё 14 дней · до 31 февраля, 12:00",
            Progress = new TariffProgressModel
            {
                Percent = 40,
                Color = ColorTypeEnum.Yellow
            },
            ButtonType = ButtonTypeEnum.ExtendTariff,
            ShowHighlight = false
        };
        
        Item2 = new LandingHeaderItemViewModel(model2, BuyTariffCommandAsync);

        var model3 = new HeaderInfoModel
        {
            IsDefaultFreeTariff = false,
            TariffId = 21,
            Name = "Бизнес",
            AdditionalText = "Ещё 4 дня · до 31 февраля, 12:00",
            Progress = new TariffProgressModel
            {
                Percent = 5,
                Color = ColorTypeEnum.Red
            },
            ButtonType = ButtonTypeEnum.ExtendTariff,
            ShowHighlight = false
        };
        
        Item3 = new LandingHeaderItemViewModel(model3, BuyTariffCommandAsync);

        var model4 = new HeaderInfoModel
        {
            IsDefaultFreeTariff = false,
            TariffId = 21,
            Name = "Старт",
            AdditionalText = "Действует 1 день · до 31 февраля, 12:00",
            Progress = null,
            ButtonType = ButtonTypeEnum.ExtendTariff,
            ShowHighlight = false
        };
        
        Item4 = new LandingHeaderItemViewModel(model4, BuyTariffCommandAsync);
    }

    private Task BuyTariffCommandAsync()
    {
        return NavigationManager.NavigateAsync<ChooseTariffPageViewModel>();
    }

    private async Task MoreCarActionsAsync()
    {
        var navigationParameter = new InfoPageNavigationParameter(
            new ChipsInfoDto
            {
                DisplayName = "Свяжитесь с\u00A0вашим менеджером",
                Description =
                    "Он подскажет,\u00A0как идёт аукцион. А ещё пришлёт контакты продавца, если ваша ставка выиграет."
            }, HTextAlignment.Start);
        
        await NavigationManager.ShowRestoreBackdropPageAsync(navigationParameter);
    }
    #endregion
}
