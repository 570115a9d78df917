/*
 * Checks a car advert by its link. The input is validated as a URL, the market manager looks up
 * the advert, and the single result is shown in CarAdverts. GetItems supplies the history of link
 * checks. HasItem follows the check command's results. The select command sends users who need a
 * base tariff to the payment landing page.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Inputs.Validators;
using Galralio.Core.Common.Inputs.Validators.Base;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Managers.Check;
using Galralio.Core.Managers.Market;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.ViewModels.Common;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Checks.Advert;

public class LinkAdvertChecksPageVm : BaseAdvertChecksPageVm
{
    private readonly ICheckManager _checkManager;
    private readonly IMarketManager _marketManager;

    public LinkAdvertChecksPageVm(IAccountManager accountManager,
        IMarketManager marketManager,
        ICheckManager checkManager,
        IDialogsService dialogsService)
        : base(
            dialogsService,
            "База объявлений",
            "Дубликаты объявления;Историю цены автомобиля;Рынок автомобиля")
    {
        _marketManager = marketManager;
        _checkManager = checkManager;

        // CheckWithValidateAsync also tests IsUrl itself before any network call.
        Input.Validator = new UrlValidator();

        // Throttle applies a check result only after 250 ms pass without a newer one; the
        // subscription is disposed with SubscriptionDisposables.
        CheckCommand.Throttle(TimeSpan.FromMilliseconds(250))
            .ToPropertyEx(this, x => x.HasItem)
            .DisposeWith(SubscriptionDisposables);

        SelectCommand = this.CreateCommandFromAction(BuyAsync);

        CarAdverts = new CarAdvertsViewModel();
    }

    #region Properties

    public CarAdvertsViewModel CarAdverts { get; }

    [ObservableAsProperty]
    public bool HasItem { get; }

    [Reactive]
    public bool IsBaseTariffRestrict { get; private set; } = false;

    public ICommand SelectCommand { get; protected set; }

    #endregion

    protected override async Task<IEnumerable<AdvertResultItemViewModel>> GetItems()
    {
        var adverts = await _checkManager
            .GetHistoryChecksAsync(default, ChecksType.Link);

        // A null or empty history is returned as null rather than as an empty sequence.
        return adverts is { Length: > 0 }
            ? adverts
            : null;
    }

    protected override async Task<bool> CheckWithValidateAsync()
    {
        if (!Input.Value.IsUrl())
        {
            Input.SetValidation(ValidationResult.Invalid(
                "Проверьте, что ссылка является корректной"));

            return false;
        }

        ClickstreamProvider.Instance.Send(new LorvitraLinkCheckFindV0());

        // The previous result is cleared before the lookup, so a failed lookup leaves the list
        // empty.
        if (CarAdverts.Items.IsNotNullOrEmpty())
        {
            CarAdverts.Items.Clear();
        }

        var carModel = await _marketManager
            .CheckUrlAsync(Input.Value);

        var vm = CreateItemVm(carModel);

        // A null view model means the lookup produced nothing to show, which is reported as
        // "advert not found".
        if (vm != null)
        {
            CarAdverts.Items.Add(vm);

            // The tariff restriction flag is refreshed only after a successful lookup.
            IsBaseTariffRestrict = SettingsService.UserInfo.NeedBaseTariff();

            return true;
        }

        Input
            .SetValidation(
                ValidationResult
                    .Invalid("Не удалось найти объявление"));

        return false;
    }

    protected override void OpenAdvertAnalytics(
        long advertId)
    {
        // Records an advert click tagged as coming from the link check.
        ClickstreamProvider
            .Instance
            .Send(new LorvitraAdClickV1(
                advertId,
                "link_check"));
    }

    #region Commands

    private void BuyAsync()
    {
        // Nothing happens for users who do not need the base tariff.
        if (SettingsService.UserInfo.NeedBaseTariff())
        {
            NavigationManager.ShowPaymentAccessLandingPageAsync();
        }
    }

    #endregion
}
