/*
 * A purchase page view model that loads payment info, lets the user apply account balance, choose
 * a saved card or fill in a new one, and pay. Prepare wires a price-change signal (by default,
 * changes to UseBalance) to UpdatePrice. UpdatePrice calls the base GetPaymentInfoAsync, then
 * fills the cards, the balance write-off, the price-change rows and the totals from Info. A
 * 20-second timer, active only while the page is appearing, refreshes PayInfo using the request
 * saved by UpdatePrice. Paying passes this instance's card and email state to the base class and
 * then stops the timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Galralio.Core.Common;
using Galralio.Core.Common.Inputs;
using Galralio.Core.Common.Inputs.Validators;
using Galralio.Core.Extensions;
using Galralio.Core.Models;
using Galralio.Core.Models.RestRequests.Payment;
using Galralio.Core.Models.RestRequests.Search;
using Galralio.Core.Models.RestResponses.Payment;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Resx;
using Galralio.Core.Managers.Payment;
using Galralio.Core.Services.Settings;

namespace Galralio.Core.ViewModels.Purchase
{
	public abstract class PurchaseWithDiscountsBasePageVM<T> : PurchaseBasePageVM<T>, IPurchaseWithDiscountsBasePageVM
		where T : BasePurchaseNavParam
	{
		public InputEntity<string> Email { get; } = new InputEntity<string>(new EmailValidator());

		/// <summary>
		/// Whole-unit user balance, zero when there is no user info; here it only sets the initial
		/// UseBalance.
		/// </summary>
		private readonly int _balance;

		/// <summary>
		/// Kept so PayFromBankCardAsync can stop the refresh timer once a payment has been
		/// attempted.
		/// </summary>
		private readonly IDisposable _payInfoObservable;
		private readonly IPaymentManager _paymentManager;

		private readonly ISettingsService _settingsService;
		private SavedPaymentCardData[] _cards;
		private IPurchaseData _request;
		private string _rulesUrl;
		private TaskCompletionSource<PurchaseResult> _tcs;

		protected PurchaseWithDiscountsBasePageVM(IPaymentManager paymentManager, ISettingsService settingsService) :
			base(paymentManager)
		{
			_settingsService = settingsService;
			_paymentManager = paymentManager;
			BuyCommand = this.CreateCommandFromTask(() => BuyAsync());
			// The cast truncates, so a balance of 99.9 becomes 99.
			_balance = (int) (settingsService.UserInfo?.Balance ?? 0);
			UseBalance = _balance > 0;
			ChangeCardCommand = this.CreateCommandFromTask(SelectCardAsync, this.WhenAnyValue(a => a.CanChangeCard));
			OpenPrivacyPolicyCommand = this.CreateCommandFromTask(OpenPrivacyPolicyAsync);
			OpenRulesCommand = this.CreateCommandFromTask(OpenRulesAsync);
			Email.Value = settingsService.UserInfo?.Email;
			PayInfo = "Оплатить";
			// In this class, busy is cleared only in UpdatePrice, when Info comes back null.
			MainContentState.IsBusy = true;

			// StartWith fires one refresh at once. CombineLatest with the appearing flag drops
			// ticks while the page is hidden and re-emits the latest tick when it reappears.
			_payInfoObservable = Observable.Interval(TimeSpan.FromSeconds(20))
			                               .StartWith(0)
			                               .CombineLatest(IsAppearingObservable)
			                               .Where(a => a.Item2)
			                               .ToSignal()
			                               .InvokeCommand(this.CreateCommandFromTask(UpdatePayInfoAsync, null, false))
			                               .DisposeWith(SubscriptionDisposables);

			// The 50 ms throttle merges rapid changes of the card and the email validation into
			// one CanPay recomputation on the UI thread.
			this.WhenAnyValue(a => a.SavedCard)
			    .CombineLatest(Email.WhenAnyValue(a => a.ValidationResult))
			    .ThrottleMs(50)
			    .ObserveOn(RxApp.MainThreadScheduler)
			    .Subscribe(a =>
			    {
				    // For example, a valid email with no saved card and an invalid new-card form
				    // gives false.
				    CanPay = Email.ValidationResult?.IsValid == true && (a.Item1 != null || NewCard?.Form.IsValid == true);
			    })
			    .DisposeWith(SubscriptionDisposables);
		}

		[Reactive] public bool UseBalance { get; set; }
		[Reactive] public int AvailableWriteOffFromBalance { get; private set; }
		[Reactive] public bool CanWriteOffFromBalance { get; private set; }
		[Reactive] public string ToPayInfo { get; private set; }
		[Reactive] public string SumInfo { get; private set; }
		[Reactive] public List<PriceChangesItemVm> Changes { get; private set; }
		[Reactive] public bool IsNewCard { get; private set; }
		[Reactive] public string CardText { get; private set; }
		[Reactive] public SavedPaymentCardData SavedCard { get; private set; }
		[Reactive] public PaymentCardVM NewCard { get; private set; }
		[Reactive] public string PayInfo { get; private set; }
		[Reactive] public bool CanChangeCard { get; private set; }
		[Reactive] public bool CanPay { get; private set; }
		public ICommand ChangeCardCommand { get; }
		public ICommand BuyCommand { get; }
		public ICommand OpenRulesCommand { get; }
		public ICommand OpenPrivacyPolicyCommand { get; }

		public override void Prepare(T param)
		{
			// WhenAnyValue emits the current UseBalance as soon as it is subscribed, so
			// UpdatePrice also runs on the first load.
			var observable = GetPriceChangesObservable();

			if (observable is not null)
			{
				observable
				    .ObserveOn(RxApp.MainThreadScheduler)
				    .InvokeCommand(this.CreateCommandFromTask(UpdatePrice))
				    .DisposeWith(SubscriptionDisposables);
			}

			base.Prepare(param);
		}

		public override void ViewAppearing()
		{
			base.ViewAppearing();

			if (!string.IsNullOrWhiteSpace(Email.Value))
			{
				Email.RequestValidation();
			}
		}

		/// <summary>
		/// Derived pages can add triggers here; a null result disables the price updates.
		/// </summary>
		protected virtual IObservable<System.Reactive.Unit> GetPriceChangesObservable()
		{
			return this.WhenAnyValue(p => p.UseBalance)
			           .ToSignal();
		}

		protected virtual async Task UpdatePrice()
		{
			await GetPaymentInfoAsync();

			// Snapshot reused by the timer's UpdatePayInfoAsync.
			_request = Request;

			_cards = Info?.BankCards ?? Array.Empty<SavedPaymentCardData>();
			_rulesUrl = Info?.RulesUrl;
			CanChangeCard = _cards.Length > 0;
			// The last-used card is preferred, then the first card. If there are no cards, the
			// result is null and SetLastCard builds a new-card form.
			var card = _cards.FirstOrDefault(a => a.IsLastUsed) ?? _cards.FirstOrDefault();
			SetLastCard(card);

			if (Info == null)
			{
				MainContentState.IsBusy = false;
				return;
			}

			AvailableWriteOffFromBalance = (int) Info?.Calculations.AvailableWriteOffFromBalance;
			CanWriteOffFromBalance = AvailableWriteOffFromBalance > 0;

			if (!CanWriteOffFromBalance)
			{
				// This changes UseBalance, which through the default price-change signal runs
				// UpdatePrice once more.
				UseBalance = false;
			}

			var changes = Info?.Calculations.PriceChanges
			                   .Select(item => new PriceChangesItemVm(item.Title, item.Value, item.NeedHighlight))
			                   .ToList();

			Changes = changes;
			SumInfo = Info?.Calculations.Price.ToPrice();
			ToPayInfo = "Оплатить " + Info?.Calculations.Price.ToPrice();
		}

		/// <summary>
		/// Unless forced, an existing new-card form is kept. When the form is null, the passed card
		/// replaces SavedCard.
		/// </summary>
		private void SetLastCard(SavedPaymentCardData card, bool force = false)
		{
			if (NewCard is not null && force == false)
				return;

			NewCard?.Dispose();

			SavedCard = card;
			NewCard = SavedCard == null
				? new PaymentCardVM(_settingsService).DisposeWith(SubscriptionDisposables)
				: null;

			if (NewCard != null)
			{
				// The form's validity updates CanPay directly, without the 50 ms throttle.
				NewCard.Changed
				       .Select(a => a.Form.IsValid)
				       .Subscribe(a => CanPay = a && Email.ValidationResult?.IsValid == true)
				       .DisposeWith(SubscriptionDisposables);
			}

			CardText = _cards?.Length > 0 ? "Оплата новой картой" : "Оплата";
			IsNewCard = NewCard != null;
		}

		private async Task SelectCardAsync()
		{
			// Marks the current SavedCard as last used before the array is handed to the overlay.
			foreach (var cardData in _cards)
			{
				cardData.IsLastUsed = cardData == SavedCard;
			}

			var res = await NavigationManager.ShowSelectBankCardOverlayAsync(_cards);

			if (res.HasValue)
			{
				// Force replaces any new-card form. An Id with no match yields null, which builds
				// a fresh new-card form.
				SetLastCard(_cards.FirstOrDefault(a => a.Id == res), true);
			}
		}

		private Task OpenPrivacyPolicyAsync()
		{
			return HProvider.Shared.BrowserOpenAsync(_settingsService.PrivacyPolicy);
		}

		private async Task UpdatePayInfoAsync(CancellationToken ct)
		{
			// Before the first UpdatePrice, _request is still null.
			var (res, _) = await _paymentManager.GetPaymentInfoAsync(new GetPaymentInfoRequest(_request), ct);

			// An amount of 150 gives the label with the formatted price. A null or zero amount
			// gives the bare label.
			PayInfo = res?.Amount is > 0
				? $"Оплатить {res.Amount.ToPrice()}"
				: "Оплатить";
		}

		/// <summary>
		/// The parameters are not used: validation and payment use this instance's SavedCard,
		/// NewCard, Email and _cards. The result is false in every case.
		/// </summary>
		protected override async Task<bool> PayFromBankCardAsync(SavedPaymentCardData savedCard, PaymentCardVM newCard,
		                                                         InputEntity<string> email,
		                                                         SavedPaymentCardData[] cards)
		{
			NewCard?.Form.RequestValidation();
			Email.RequestValidation();

			await base.PayFromBankCardAsync(SavedCard, NewCard, Email, _cards);

			// Stops the periodic PayInfo refresh after the attempt.
			_payInfoObservable.Dispose();

			return false;
		}

		/// <summary>
		/// Shows the status overlay with the success flag false, a fixed failure text and the
		/// optional detail message.
		/// </summary>
		private Task CloseWhenErrorAsync(string message = null)
		{
			return NavigationManager.ShowSuccessStatusOverlayAsync(new SuccessStatusOverlayNavParam(false,
			 "Не удалось совершить платеж. Попробуйте еще раз", message));
		}

		private Task OpenRulesAsync()
		{
			// The rules URL comes from the latest payment info and is null until UpdatePrice has
			// read it.
			return HProvider.Shared.BrowserOpenAsync(_rulesUrl);
		}
	}
}
