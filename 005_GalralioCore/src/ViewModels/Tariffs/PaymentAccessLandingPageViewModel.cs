/*
 * Drives a tariff landing page: LoadItems fetches the tariff set from the account manager, fills
 * Title, ButtonText and FreeTariff, and turns each tariff group into an item view model whose data
 * is updated before the list is returned. BuyCommand and LearnMoreCommand both go through
 * CheckConnection first, which shows a toast and stops the action when the network is unavailable.
 * OpenCommand logs a clickstream event and opens the group page with the FreeTariff from the last
 * successful load. Two fixed feature lists are built in the constructor for display only, and
 * Dispose releases every item before the base class.
 */
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Tariffs.Items;
using Galralio.Core.Services.Network;
using Galralio.Core.Services.Dialogs;
using ReactiveUI;
using System.Linq;
using ReactiveUI.Fody.Helpers;
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Galralio.Core.ViewModels.Tariffs;

/// <summary>
/// Промежуточная страница с переходом на покупку всех тарифов или просмотра групп тарифов
/// </summary>
public class PaymentAccessLandingPageViewModel : BaseRefreshItemsPageVm<NewTariffsGroupItemViewModel>
{
    private readonly IAccountManager _accountManager;
    private readonly ISettingsService _settingsService;
    private readonly INetworkService _networkService;
    private readonly IDialogsService _dialogsService;
    private readonly IMobileManager _mobileManager;
    private readonly BuyTariffsActions _buyTariffsActions;

    /// <summary>
    /// Builds the commands and the fixed feature lists, and passes a page size of 3 to the base
    /// class.
    /// </summary>
    public PaymentAccessLandingPageViewModel(
        ISettingsService settingsService,
        IAccountManager accountManager,
        INetworkService networkService,
        IDialogsService dialogsService,
        IMobileManager mobileManager,
        BuyTariffsActions buyTariffsActions) : base(
    pageSize: 3, needInvokeGetData: true)
    {
        _settingsService = settingsService;
        _accountManager = accountManager;
        _networkService = networkService;
        _dialogsService = dialogsService;
        _mobileManager = mobileManager;
        _buyTariffsActions = buyTariffsActions;
        BuyCommand = this.CreateCommandFromTask(BuyTariffAsync);
        LearnMoreCommand = this.CreateCommandFromTask(LearnMoreAsync);
        OpenCommand = this.CreateCommandFromTask<NewTariffsGroupItemViewModel>(OpenTariffGroup);
        // The container is given the same Items collection that LoadItems fills.
        TariffContainerVm = new TariffContainerVm(Items);

        PaymentAccessFeatures = new List<PaymentAccessFeaturesModel>()
        {
            new PaymentAccessFeaturesModel(message: "Поиск и фильтры",
                description: "Фильтры помогут найти нужные авто: без\u00A0ДТП,\u00A0от частников, не\u00A0в залоге или\u00A0с\u00A0одним владельцем по ПТС. ",
                image: "img_feature1"),

            new PaymentAccessFeaturesModel(message: "Информация из объявлений",
                description: "Всё, что указал продавец авто: от\u00A0характеристик до фотографий.",
                image: "img_feature2"),

            new PaymentAccessFeaturesModel(message: "История цены",
                description: "Покажем, как менялась цена авто. ",
                image: "img_feature3"),

            new PaymentAccessFeaturesModel(message: "Дубликаты",
                description: "Подсветим, на каких ещё площадках продавец\u00A0разметил это же авто.",
                image: "img_feature4"),

            new PaymentAccessFeaturesModel(message: "5 бесплатных контактов в день",
                description: "Чтобы перейти на объявление или\u00A0сразу позвонить\u00A0продавцу. ",
                image: "img_feature5")
        };

        // Here the second positional argument is the description slot, which holds an icon name.
        // The first entry pairs the done mark with the success colour, and the rest pair the close
        // icon with the danger colour. The last entry is hidden through isElementVisible.
        PaymentAccessNotFeatures = new List<PaymentAccessFeaturesModel>()
        {
            new PaymentAccessFeaturesModel(message: "Доступ к вкладке «Сервисы»",
                description: "ic_done_mark",
                textColor: CoreColors.TextSuccess),
            new PaymentAccessFeaturesModel(message: "Поиск и фильтры",
                "ic_24_close",
                textColor: CoreColors.TextDanger),
            new PaymentAccessFeaturesModel(message: "Объявления с Авито, Юлы, Дрома\nи\u00A0Авто.ру",
                "ic_24_close",
                textColor: CoreColors.TextDanger),
            new PaymentAccessFeaturesModel(message: "Контакты и переходы на объявления",
                "ic_24_close",
                textColor: CoreColors.TextDanger,
                isElementVisible: false)
        };

        // Runs last, once every command, list and container above is assigned.
        ConnectObservables();
    }

    public ICommand BuyCommand { get; }

    public ICommand LearnMoreCommand { get; }

    [Reactive]
    public string Title { get; private set; }

    [Reactive]
    public string ButtonText { get; private set; }

    public ReactiveUI.ReactiveCommand<NewTariffsGroupItemViewModel, System.Reactive.Unit> OpenCommand { get; set; }

    public TariffContainerVm TariffContainerVm { get; }

    public IEnumerable<PaymentAccessFeaturesModel> PaymentAccessFeatures { get; }

    public IEnumerable<PaymentAccessFeaturesModel> PaymentAccessNotFeatures { get; }

    public NewTariffItemViewModel FreeTariff { get; private set; }

    protected override async Task<IEnumerable<NewTariffsGroupItemViewModel>> LoadItems(int? skip, int takeCount,
    bool forceUpdate)
    {
        var tariffs = await _accountManager.GetNewTariffsAsync();

        // A missing free tariff or an empty group list yields no items, and Title, ButtonText and
        // FreeTariff keep the values from any earlier load.
        if (tariffs?.FreeTariff == null ||
            tariffs.TariffGroups.IsNullOrEmpty())
        {
            return Array.Empty<NewTariffsGroupItemViewModel>();
        }

        var (title, button) = ConstUtils.GetBaseTariffTexts(tariffs.BaseTariff);
        Title = title;
        ButtonText = button;

        // Disposes the previous free tariff before it is replaced on a repeated load. The new one
        // is also tied to SubscriptionDisposables.
        FreeTariff?.Dispose();
        FreeTariff = new NewTariffItemViewModel(tariffs.FreeTariff).DisposeWith(SubscriptionDisposables);

        var newTariff = tariffs.TariffGroups
            .Select(a =>
            {
                // Each group item is tied to SubscriptionDisposables as well.
                return NewTariffsGroupItemViewModel.Create(a, _settingsService, SubscriptionDisposables);
            })
            .VerifyToArray();

        // A null item gets a completed task, so WhenAll never sees a null. All updates run at the
        // same time, and the items are returned only once every update has finished.
        await Task.WhenAll(newTariff.Select(item => item?.UpdateDataAsync() ?? Task.CompletedTask));

        return newTariff;
    }

    protected override void Dispose(bool isDisposing)
    {
        // Each item is disposed by hand before the base dispose, whatever the value of
        // isDisposing.
        Items.InvokeForEach(vm =>
        {
            vm.Dispose();
        });

        base.Dispose(isDisposing);
    }

    private Task OpenTariffGroup(NewTariffsGroupItemViewModel vm)
    {
        // The clickstream name is the lowercased enum name, for example Comfort gives "comfort".
        // Any other group sends an empty string.
        var groupName = vm.Group switch
        {
            TariffGroupTypeEnum.StartOld => TariffGroupTypeEnum.StartOld.ToString().ToLower(),
            TariffGroupTypeEnum.Comfort => TariffGroupTypeEnum.Comfort.ToString().ToLower(),
            TariffGroupTypeEnum.Business => TariffGroupTypeEnum.Business.ToString().ToLower(),
            _ => string.Empty
        };

        ClickstreamProvider.Instance.Send(new LorvitraTariffsOpenV3(groupName));

        // FreeTariff is whatever the last successful LoadItems set, and it stays null if none has
        // run.
        return NavigationManager.ShowTariffsSelectionPageAsync(
            new TariffsNavigationParameter(vm, FreeTariff, null, false));
    }

    private async Task BuyTariffAsync()
    {
        // The connection is checked before the tariff check, so the network toast can appear even
        // when the user does not need the base tariff.
        var check = await CheckConnection();

        if (!_settingsService.UserInfo.NeedBaseTariff() || !check)
        {
            return;
        }

        ClickstreamProvider.Instance.Send(new LorvitraTariffsMinTariffLandingActionV0(typeLanding: "info_page",
        typeClick: "apply_tariff"));

        // Fetches the tariffs again here rather than reusing the loaded items. A missing base
        // tariff ends the action without any message.
        var tariffs = await _accountManager.GetNewTariffsAsync();

        if (tariffs?.BaseTariff == null)
        {
            return;
        }

        // The purchase itself is handed to BuyTariffsActions, with the freshly fetched base tariff
        // as its data.
        await _buyTariffsActions.BuyAsync(new PurchaseTariffNavigationParameter(data: tariffs.BaseTariff));
    }


    private async Task LearnMoreAsync()
    {
        var check = await CheckConnection();
        if (!check)
        {
            return;
        }

        // Uses the same event as the buy path, with typeClick "other_tariff" instead of
        // "apply_tariff".
        ClickstreamProvider.Instance.Send(new LorvitraTariffsMinTariffLandingActionV0(typeLanding: "info_page",
        typeClick: "other_tariff"));

        await NavigationManager.ShowTariffsPageAsync();
    }

    /// <summary>
    /// Returns false after showing a red "network problems" toast, so callers only need to return
    /// when it fails.
    /// </summary>
    private async Task<bool> CheckConnection()
    {
        var hasConnection = await _networkService.CheckAvailableNetworkAccess();
        if (!hasConnection)
        {
            await _dialogsService.ToastAsync("Проблемы с сетью", backgroundColor: CoreColors.TextDanger);
            return false;
        }

        return true;
    }
}
