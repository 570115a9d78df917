/*
 * Drives a settings page that lists the user's promo codes and checks a code typed in or passed
 * through a navigation query. The constructor sets up a debounced check command that is enabled
 * only while the input holds text. If Prepare has filled the input, the page runs that command
 * automatically when it first appears. A successful check sends a clickstream event and shows an
 * overlay with the found code. If the user presses its button, the code's tariffs decide whether
 * it opens a purchase, a selection page for one tariff group, or the general tariffs page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Inputs;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Managers.PromoCodes;
using Galralio.Core.Models;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Models.RestResponses.PromoCodes;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Settings.Items;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Core.ViewModels.Tariffs.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Settings
{
    public class PromoCodesPageViewModel : BaseItemsPageViewModel<PromoCodeItemViewModel>
    {
        private const string PromocodeKey = "promocode";

        private readonly IAccountManager _accountManager;
        private readonly BuyTariffsActions _buyTariffsActions;
        private readonly IDialogsService _dialogsService;
        private readonly IPromoCodesManager _promoCodesManager;
        private readonly ISettingsService _settingsService;

        public PromoCodesPageViewModel(
            IPromoCodesManager promoCodesManager,
            IDialogsService dialogsService,
            IAccountManager accountManager,
            ISettingsService settingsService,
            BuyTariffsActions buyTariffsActions)
        {
            _promoCodesManager = promoCodesManager;
            _dialogsService = dialogsService;
            _accountManager = accountManager;
            _settingsService = settingsService;
            _buyTariffsActions = buyTariffsActions;

            // Carries the command's can-execute state. WhenAnyValue emits the current input as
            // soon as it is subscribed, so this subject gets its first value before the
            // constructor returns.
            var checkEnabledSubject = new Subject<bool>();

            // The 500 ms debounce collapses repeated taps into a single check.
            CheckPromocodeCommand = this.CreateCommandFromTask(
                CheckPromocodeAsync,
                checkEnabledSubject.AsObservable(),
                notifyIsBusyChanged: true,
                debounceMs: 500);

            // The input must exist before the subscription below and before Prepare, which writes
            // Promocode.Value directly.
            Promocode = new TextInputEntity();

            IsEmpty = false;

            MainContentState.IsBusy = true;

            this.WhenAnyValue(vm => vm.Promocode.Value)
                .Subscribe(data =>
                {
                    // Any edit clears the previous check error, so an old message never stays
                    // under new text.
                    PromocodeError = null;
                    checkEnabledSubject.OnNext(data != null && data.IsNotNullOrEmpty());
                })
                .DisposeWith(SubscriptionDisposables);

            // Runs the check once, 100 ms after the page first appears, and only if the input
            // already holds a code, normally one set from the query in Prepare.
            IsFirstAppearingObservable
                .ToSignal()
                .Delay(TimeSpan.FromMilliseconds(100))
                .Where(_ => !string.IsNullOrEmpty(Promocode?.Value))
                .InvokeCommand(CheckPromocodeCommand)
                .DisposeWith(SubscriptionDisposables);
        }

        public ICommand CheckPromocodeCommand { get; }

        [Reactive]
        public TextInputEntity Promocode { get; set; }

        [Reactive]
        public string PromocodeError { get; private set; }

        public override void Prepare(UriNavigationParameter param)
        {
            base.Prepare(param);

            // Without query parameters the input keeps its empty initial value, so the
            // first-appearance check is skipped.
            if (param.Queries.IsNullOrEmpty())
            {
                return;
            }

            // A missing "promocode" query becomes an empty string rather than null, and the check
            // command stays disabled.
            var promocode = param.Queries.GetStringValue(PromocodeKey) ?? string.Empty;

            Promocode.Value = promocode;
        }

        protected override async Task<IEnumerable<PromoCodeItemViewModel>?> LoadItemsAsync(bool forceUpdate)
        {
            var summary = await _promoCodesManager.GetPromoCodesAsync();

            // A null result from the manager yields null rather than an empty sequence. Each item
            // gets SelectPromoCodeAsync as its selection callback.
            return summary?.Select(
                item => new PromoCodeItemViewModel(
                    item,
                    SelectPromoCodeAsync));
        }

        private async Task SelectPromoCodeAsync(SelectableItemVm<PromoCodeModel> item)
        {
            await HProvider.Shared.ClipboardSetTextAsync(item.Item.PromoCode);

            _dialogsService.Toast("Промокод скопирован");

            // The selection is cleared half a second later on a background task that is not
            // awaited, so the method returns once the toast is shown.
            Task.Run(
                    async () =>
                    {
                        await Task.Delay(500);

                        item.IsSelected = false;
                    })
                .FireAndForget();
        }

        private async Task CheckPromocodeAsync()
        {
            // The manager returns a pair. Item2 is the found code, and Item1 is the error text
            // used when Item2 is null.
            var result = await _promoCodesManager.CheckPromoCodeAsync(Promocode.Value);
            var promocode = result.Item2;

            if (promocode == null)
            {
                PromocodeError = result.Item1;
                ClickstreamProvider.Instance.Send(new LorvitraPromocodeFindV1(flagStatus: false, number: null, promo: Promocode.Value));
                return;
            }

            ClickstreamProvider.Instance.Send(
                new LorvitraPromocodeFindV1(
                    flagStatus: true,
                    number: promocode.Id,
                    promo: Promocode.Value)
                );

            var promoCodeViewModel = await NavigationManager.Overlay.Show<PromoCodeFoundViewModel, PromoCodeModel, PromoCodeReturnModel>(promocode);

            var promoCodeFoundViewModelResult = await promoCodeViewModel.GetResult();

            // A null overlay result and a result with ButtonClick false are both treated as
            // dismissal.
            if (promoCodeFoundViewModelResult is not { ButtonClick: true })
            {
                return;
            }

            var newTariffsResult = await _accountManager.GetNewTariffsAsync(false);

            if (newTariffsResult is null)
            {
                return;
            }

            // Only groups holding at least one of the code's tariffs are kept. For example, ids
            // [7] lead to a direct purchase. Ids [3, 4] that fall in one group open that group's
            // selection page. Ids spread over two groups go to the general tariffs page.
            var tariffIds = promocode.TariffIds.VerifyToArray();
            var tariffGroups = newTariffsResult.TariffGroups
                .Where(
                    tariffGroup => tariffGroup.Tariffs is not null &&
                               tariffGroup.Tariffs.Any(tariff => tariffIds.Contains(tariff.Id)))
                .ToArray();

            if (tariffIds.Length == 1)
            {
                var tariffId = tariffIds[0];
                // The tariff is looked up only in the first matching group.
                var tariff = tariffGroups.FirstOrDefault()?.Tariffs?.FirstOrDefault(item => item.Id == tariffId);
                
                await _buyTariffsActions.BuyAsync(new PurchaseTariffNavigationParameter(
                    new NewTariffItemViewModel(tariff),
                    promocode));
            }
            else if (tariffGroups.Length == 1)
            {
                var tariffGroupItem = NewTariffsGroupItemViewModel.Create(
                    tariffGroups.FirstOrDefault(),
                    _settingsService,
                    SubscriptionDisposables);

                // The account's free tariff is passed along with the selected group.
                await NavigationManager.ShowTariffsSelectionPageAsync(
                    new TariffsNavigationParameter(
                        tariffGroupItem,
                        new NewTariffItemViewModel(newTariffsResult.FreeTariff)));
            }
            else
            {
                await NavigationManager.ShowTariffsPageAsync(NavigationType.Push);
            }
        }
    }
}
