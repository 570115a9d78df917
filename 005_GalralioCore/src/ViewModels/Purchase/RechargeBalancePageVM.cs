/*
 * Lets the user top up the account balance by an entered amount. The input is range-checked, and
 * the buy command is enabled only while it validates. Buying first logs an event and loads payment
 * info, then hands over to the base purchase flow, which builds its request from the digits in the
 * input. The shown balance follows the authorization service's periodic user info, and each
 * reappearance of the page after the first triggers a throttled auth check.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Inputs;
using Galralio.Core.Common.Inputs.Validators;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Payment;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.RestRequests.Payment;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Platform;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Purchase
{
    public class RechargeBalancePageVM : PurchaseBasePageVM<RechargeBalanceNavParam>
    {
        private readonly IAuthorizationService _authorizationService;
        private readonly IKeyboardHelper _keyboardHelper;
        /// <summary>
        /// Starts at zero, not null, so a first reported balance of 0 leaves the input untouched
        /// while null or any other value clears it.
        /// </summary>
        private decimal? _balance = default(decimal);

        public RechargeBalancePageVM(
            IPaymentManager paymentManager,
            IAuthorizationService authorizationService,
            IKeyboardHelper keyboardHelper) : base(paymentManager)
        {
            TopUpBalance = new(new IntValidator(1, 100000, lessErrorFormat: "Минимум пополнения {0} ₽"), null);
            _authorizationService = authorizationService;
            _keyboardHelper = keyboardHelper;

            var topUpBalanceIsValidationValidObservable = TopUpBalance
                .WhenAnyValue(o => o.IsValidationValid);

            BuyCommand =
                this.CreateCommandFromTask(BuyAsync, topUpBalanceIsValidationValidObservable);

            RefreshCommand =
                this.CreateCommandFromTask(RefreshAsync);

            authorizationService.UserInfoPeriodicObservable
                .Select(o => o?.Balance)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(balance => HProvider.Shared.BeginInvokeOnMainThread(() => UpdateBalance(balance)))
                .DisposeWith(SubscriptionDisposables);

            IsAppearingObservable
                .Skip(1)
                .ToSignal()
                .ThrottleMs(250)
                .InvokeCommand(RefreshCommand)
                .DisposeWith(SubscriptionDisposables);
        }

        public ReactiveCommand<Unit, Unit> RefreshCommand { get; }

        [Reactive]
        public string MyBalance { get; private set; }

        public InputEntity<string> TopUpBalance { get; }

        public override string Title => "Пополнить Баланс";

        public override void ViewDisappearing()
        {
            _keyboardHelper.HideKeyboard();
            base.ViewDisappearing();
        }

        protected override async Task<bool> BuyAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraBalanceFulfillV0());
            await GetPaymentInfoAsync();
            return await base.BuyAsync();
        }

        private void UpdateBalance(decimal? balance)
        {
            // Example: the balance goes from 0 to 150, so the field is emptied and validation
            // reset. A later tick still at 150 keeps what the user typed, though MyBalance is
            // reformatted on every tick.
            if (balance != _balance)
            {
                _balance = balance;

                TopUpBalance.Value = string.Empty;
                TopUpBalance.ResetValidation();
            }

            MyBalance = balance?.ToPrice();
        }

        private Task RefreshAsync()
        {
            return _authorizationService.CheckAuthAsync();
        }

        protected override IPurchaseData GetMakePaymentRequest()
        {
            // int.Parse throws if the filtered text is empty or exceeds the int range, so this
            // depends on the input having passed validation.
            return new TopUpBalanceDataDto(int.Parse(TopUpBalance.Value.GetDigitsOnly()));
        }
    }
}
