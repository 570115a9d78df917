/*
 * Holds the tariffs of one group, keyed by tariff type and ordered by duration, along with the
 * group's colours, texts and a small extra-info badge. Instances come from Create, which returns
 * null when the model has no group. UpdateDataAsync loads tariff data. For the Business group it
 * sets the free-trial badge and follows the trial countdown through a
 * TariffStatusSectionViewModel. For users on a trial tariff it runs its own one-second countdown.
 * In App Store checking mode it then replaces prices with store products and drops tariffs the
 * store doesn't return. Several paths write the AdditionalInfo properties, and the last write
 * wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galralio.Core.Enums;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Galralio.Core.ViewModels.Base.Items;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Extensions;
using Galralio.Core.Common.Utils;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.Managers.Account;
using Galralio.Core.IoC.Base;
using Galralio.Core.Services.Settings;
using System.Drawing;
using Galralio.Core.ViewModels.Home.Sections;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using Galralio.Core.Services.Platform.InAppPurchase;
using System.Runtime.InteropServices;
using Galralio.Core.Managers.Tariffs;
using System.Windows.Input;
using Galralio.Core.Analytics.Interfaces;
using Dorvira.Clickstream.Generated.Events;

namespace Galralio.Core.ViewModels.Tariffs.Items
{
	/// <summary>
	/// содержит группу тарифов с ценой и подробностями 
	/// </summary>
	public class NewTariffsGroupItemViewModel : BaseItemViewModel
	{
		// Ширина AdditionalInfo для "Попробовать бесплатно"
		const double TryTrialWidth = 158;
		// Ширина AdditionalInfo нужная для перевода, когда не истек период
		const double TrialPeriodWidth = 135;

		#region -- Privates
		private readonly ISettingsService _settingsService;
		/// <summary>
		/// Holds the one-second countdown subscription; it is disposed before being replaced, so
		/// repeated updates keep only one timer running.
		/// </summary>
		private IDisposable _intervalDisposable;
		private NewTariffsResponse _newTariffsResponse;
		private readonly IPlatformInAppPurchase _inAppPurchase;
		private NewTariffsGroupItemViewModel(NewTariffsGroupModel item, ISettingsService settingsService)
		{
			ChecksInfoVisible = true;
			_settingsService = settingsService;
			// May resolve to null; SetApplePayPurchaseData then works with an empty product list.
			_inAppPurchase = BaseCompositionRoot.Container.Resolve<IPlatformInAppPurchase>();
			// The value cannot be null here because Create returns before constructing when Group
			// is null.
			Group = item.Group!.Value;
			Name = item.Name;
			// A per-30-days price taken from the model; App Store checking mode overwrites it.
			MinPriceForMonth = $"{item.MinPriceForMonth.ToPrice(false)}/30 дней";

			var data = Group.GetTariffGroupData();

			Description = data.Description;
			PopupDescription = data.Summary;
			Color = data.Color;
			ActionColor = data.ActionColor;

			// Each tariff type may appear only once, because ToDictionary throws on a duplicate
			// key.
			Tariffs = item
				.Tariffs
				.Select(a =>
				{
					return new NewTariffItemViewModel(a);
				})
				.OrderBy(a => a.Duration)
				.ToDictionary(a => a.Model.Type, a => a);
		}

		protected override void Dispose(bool isDisposing)
		{
			TariffStatus?.Dispose();
			base.Dispose(isDisposing);
		}

		#endregion


		#region -- Public properties --

		public string Name { get; }
		public string Description { get; }
		public string PopupDescription { get; }
		[Reactive] public string MinPriceForMonth { get; private set; }
		public TariffGroupTypeEnum Group { get; }
		[Reactive] public bool AdditionalInfoAvailable { get; private set; }
		[Reactive] public double AdditionalInfoWidth { get; private set;}
		[Reactive] public string AdditionalInfoText { get; set;}
		[Reactive] public TimeSpan? TrialTariffTimeSpan { get; private set; }
		public Color Color { get; }
		public Color ActionColor { get; }
		public Dictionary<TariffTypeEnum, NewTariffItemViewModel> Tariffs { get; }
		public TariffStatusSectionViewModel TariffStatus { get; private set; }
		#endregion

		#region -- Public methods --

		[Reactive] public bool ChecksInfoVisible { get; private set; }

		/// <summary>
		/// Fetches the tariff data, updates the badge and countdowns, then applies store prices;
		/// each step awaits the one before it.
		/// </summary>
		public async Task UpdateDataAsync()
		{
			var accountManager = BaseCompositionRoot.Container.Resolve<IAccountManager>();
			_newTariffsResponse = await accountManager.GetNewTariffsAsync();

			// Чекаем только для бизнеса. Т.к у всех остальных, просто пропадает кнопка, в случае когда уже прошло 10 дней
			if (Group == TariffGroupTypeEnum.Business)
			{
				// Comparing with true makes a null response count as "cannot apply demo".
				if (_newTariffsResponse?.CanApplyDemoPeriod == true)
				{
					AdditionalInfoAvailable = true;
					AdditionalInfoText = "Попробовать бесплатно";
					AdditionalInfoWidth = TryTrialWidth;
				}
				else
				{
					AdditionalInfoAvailable = false;
				}

				await CheckTrialPeriodAsync();
			}

			// "ReferralDetailInfoState" тоже создается при промокоде, в связи с чем заходить сюда
			// должна возможность только когда trial
			if(_settingsService.UserInfo.IsTrialTariff())
			{
                // The end date from the profile is preferred; without one the countdown runs from
                // now plus DayCount, so DayCount 3 gives three days from now.
                var dayCount = _settingsService.UserInfo?.DayCount ?? 0;
				var endDate = (await accountManager.GetMyProfileAsync())?.UserTarif?.EndDate;
				var validTo = endDate ?? DateTime.Now.AddDays(dayCount);

				AdditionalInfoWidth = TrialPeriodWidth;

                _intervalDisposable?.Dispose();
				// StartWith(0) makes the first tick run at once instead of after one second.
				_intervalDisposable = Observable.Interval(TimeSpan.FromSeconds(1))
					.StartWith(0)
					.Subscribe(_ =>
					{
						TrialTariffTimeSpan = validTo - DateTime.Now;
						// At zero or below the timer stops, and the text keeps its last value.
						if (TrialTariffTimeSpan <= TimeSpan.Zero)
						{
							_intervalDisposable?.Dispose();
							return;
						}
						// Shows minutes and seconds, so 5 min 7 s becomes "Истечет через 05:07".
						var text = $"{TrialTariffTimeSpan:mm\\:ss}";
						AdditionalInfoText = $"Истечет через {text}";
                    });
			}

			await SetApplePayPurchaseData();
		}

		public async Task SetApplePayPurchaseData()
		{
			// Store prices are used only while the user info reports App Store checking.
			if (!_settingsService.UserInfo.IsAppStoreChecking())
			{
				return;
			}

			ChecksInfoVisible = false;

			var productIdList = Tariffs.Select(a => a.Value.InAppPurchaseProductId).VerifyToArray();
			var data = _inAppPurchase != null ? await _inAppPurchase.GetProductsInfoAsync(productIdList) : Array.Empty<InAppPurchaseProduct>();
			ApplyInAppPurchaseProduct(data);
		}

		#endregion


		#region -- Private methods --

		private void ApplyInAppPurchaseProduct(InAppPurchaseProduct[] data)
		{
			// Picks the first product whose price equals the lowest one; for prices 499, 299, 299
			// the first 299 product's text is shown. With no products, the text becomes empty.
			var minPriceStr = data
				.FirstOrDefault(a => a.LocalizedPrice == data.Min(b => b?.LocalizedPrice))
				?.LocalizedPriceStr;

			MinPriceForMonth = string.IsNullOrWhiteSpace(minPriceStr) ? string.Empty : $"от {minPriceStr}";

			if (Tariffs.IsNullOrEmpty())
			{
				return;
			}

			// Missing types are collected first and removed after the loop, because removing
			// entries from a dictionary while enumerating it throws.
			List<TariffTypeEnum> notFoundTariffIdList = new();

			foreach (var tariff in Tariffs)
			{
				var product = data.FirstOrDefault(a => a.ProductId == tariff.Value.InAppPurchaseProductId);

				if (product is null)
				{
					notFoundTariffIdList.Add(tariff.Key);
					continue;
				}

				tariff.Value.ApplyInAppPurchaseProduct(product);
			}

			notFoundTariffIdList.ForEach(a => Tariffs.Remove(a));
		}

		/// <summary>
		/// Creates a new status view model on each call and ties it to SubscriptionDisposables; the
		/// badge is set only when that model reports a trial period.
		/// </summary>
		private async Task CheckTrialPeriodAsync()
		{
			var accountManager = BaseCompositionRoot.Container.Resolve<IAccountManager>();
			var settingsService = BaseCompositionRoot.Container.Resolve<ISettingsService>();
			var tariffsManager = BaseCompositionRoot.Container.Resolve<ITariffsManager>();

			TariffStatus = new TariffStatusSectionViewModel(accountManager, settingsService, tariffsManager);
			TariffStatus.DisposeWith(SubscriptionDisposables);
			await TariffStatus.UpdateDataAsync();

			if (!TariffStatus.IsTrialPeriodState)
			{
				return;
			}

			AdditionalInfoAvailable = true;
			AdditionalInfoWidth = TrialPeriodWidth;

			// Follows the trial countdown; at zero or below, the status is disposed, the badge is
			// hidden and its text is cleared.
			TariffStatus
				.WhenAnyValue(vm => vm.TrialTariffTimeSpan)
				.Where(data => data.HasValue)
				.Subscribe(data =>
				{
					if (data <= TimeSpan.Zero)
					{
						TariffStatus?.Dispose();
						AdditionalInfoAvailable = false;
						AdditionalInfoText = null;

						if (TariffStatus is not null)
						{
							TariffStatus.IsTrialTariffOrCanApply = false;
						}
						return;
					}

					// Shows the remaining trial time as minutes and seconds after the "Истечет
					// через" label.
					AdditionalInfoText = $"{"Истечет через"} {data:mm\\:ss}";
				})
				.DisposeWith(SubscriptionDisposables);
		}
		#endregion


		#region -- Public static methods --

		/// <summary>
		/// Returns null for a null item or a missing group; when a CompositeDisposable is given,
		/// the result is disposed with it.
		/// </summary>
		public static NewTariffsGroupItemViewModel? Create(NewTariffsGroupModel? item, ISettingsService settingsService, CompositeDisposable? disposable = null)
		{
			if (item?.Group == null)
			{
				return null;
			}

			var result = new NewTariffsGroupItemViewModel(item, settingsService);
			if (disposable is not null)
			{
				result.DisposeWith(disposable);
			}
			return result;
		}

		#endregion
	}
}
