/*
 * Turns one NewTariffModel into display values for a tariff card. Most values are fixed in the
 * constructor. Price texts and BonusTitle are reactive, so a bound view updates when they change.
 * Prices start from the model's own values, and ApplyInAppPurchaseProduct can later replace them
 * with a store product's localized price. The group view model uses Duration to order its tariffs
 * and InAppPurchaseProductId to match them to store products.
 */
using System;
using Galralio.Core.Enums;
using ReactiveUI.Fody.Helpers;
using Galralio.Core.ViewModels.Base.Items;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Extensions;
using Galralio.Core.Common.Utils;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.Managers.Account;
using Galralio.Core.IoC.Base;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Home.Sections;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using Galralio.Core.Services.Platform.InAppPurchase;
using Galralio.Core.Managers.Tariffs;
using Galralio.Core.Analytics.Interfaces;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Common.Inputs.Base;

namespace Galralio.Core.ViewModels.Tariffs.Items
{
	public class NewTariffItemViewModel : BaseItemViewModel
	{	

		public NewTariffItemViewModel(NewTariffModel model)
		{
			Model = model;
			
			Title = model.Type.GetDurationTitle();
			Name = model.Name;
			ClickCount = model.ClickCount;
			MaxFilterCount = model.MaxFilterCount;
			// True only when the model grants both market and inspection access.
			MarketAndInspectionAccess = model.MarketAccess && model.InspectionAccess;
			Instant = model.Instant;
			BonusTitle = model.BonusTitle;
			PromocodeCashbackPercent = model.PromocodeCashbackPercent;
			SchoolDiscountPercent = model.SchoolDiscountPercent;
			CreditCommissionProfitPercent = model.CreditCommissionProfitPercent;
			PreCheckedTape = model.PreCheckedTape;
			AdditionalLiteCheckPrice = model.AdditionalLiteCheckPrice.ToPrice();
			AdditionalFullCheckPrice = model.AdditionalFullCheckPrice.ToPrice();
			DiscountPercent = model.DiscountPercent;
			// Counts get a piece suffix, so 3 becomes "3 шт.".
			LiteChecksCount = $"{model.LiteChecksCount} шт.";
			FullChecksCount = $"{model.FullChecksCount} шт.";
			// True when either kind of free check has a positive count.
			HasFreeChecks = model.LiteChecksCount > 0 || model.FullChecksCount > 0;

			SearchCountTitle = $"{MaxFilterCount} сохранённых\nпоисков";
			PromoBonusTitle = $"Промокод на продление тарифа со\u00A0скидкой {PromocodeCashbackPercent:##0.##}%";
			SchoolTitle = $"Скидка {SchoolDiscountPercent}% на обучение";
			CreditCommissionTitle = $"Увеличенная комиссия с\u00A0выданного кредита - {CreditCommissionProfitPercent:##0.##}%";

			// If the text doesn't parse, Duration keeps its default of TimeSpan.Zero, so such a
			// tariff is sorted first in its group.
			if (TimeSpan.TryParse(model.Duration, out var duration))
			{
				Duration = duration;
			}

			// Trimmed because the group compares this ID exactly with store product IDs; null
			// becomes an empty string.
			InAppPurchaseProductId = model.InAppPurchaseProductId?.Trim() ?? String.Empty;

			// Passing null fills the price texts from the model until a store product is applied.
			ApplyInAppPurchaseProduct(null);
		}


		public NewTariffModel Model { get; }
		public TimeSpan Duration { get; }
		public bool Instant { get; }
		
		public string Title { get; }
		public string Name { get; }

		[Reactive] public string PriceStr { get; private set; }
		[Reactive] public string OldPriceStr { get; private set; }
		


		[Reactive] public string BonusTitle { get; private set; }

		public int? ClickCount { get; }
		public int? MaxFilterCount { get; }
		public bool MarketAndInspectionAccess { get; }
		public decimal? PromocodeCashbackPercent { get; }

		public int? DiscountPercent { get; }


		/// <summary>
		/// The pattern is false for null, so a missing percent counts as no cashback.
		/// </summary>
		public bool HasPromocodeCashback => PromocodeCashbackPercent is > 0;

		public string SchoolTitle { get; }
		public int SchoolDiscountPercent { get; }
		public bool HasSchoolDiscount => SchoolDiscountPercent > 0;

		public decimal? CreditCommissionProfitPercent { get; }
		public bool PreCheckedTape { get; }
		public string FullChecksCount { get; }
		public string LiteChecksCount { get; }
		public bool HasFreeChecks { get; }
		public string AdditionalFullCheckPrice { get; }
		public string AdditionalLiteCheckPrice { get; }
		public string SearchCountTitle { get; }
		public string PromoBonusTitle { get; }
		public string CreditCommissionTitle { get; }
		public string InAppPurchaseProductId { get; }

		/// <summary>
		/// With no product, both prices come from the model, and OldPriceStr is null when the model
		/// has no old price. With a product, the store's localized price is shown and the old price
		/// is cleared.
		/// </summary>
		public void ApplyInAppPurchaseProduct(InAppPurchaseProduct product)
		{
			if (product == null)
			{
				PriceStr = Model.CurrentPrice.ToPrice();
				OldPriceStr = Model.OldPrice?.ToPrice();
				return;
			}

			PriceStr = product.LocalizedPriceStr;
			OldPriceStr = null;
		}
	}

}
