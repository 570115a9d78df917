/*
 * Payment page for a tariff purchase that can bundle several items. Prepare copies the navigation
 * parameter into private fields and reactive flags. GetMakePaymentRequest turns these into one
 * BuyData holding a tariff summary plus one item per enabled option. The promo code is hidden when
 * the purchase is only the package item.
 */
using System;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Payment;
using Galralio.Core.Models.RestRequests.Payment;
using Galralio.Core.Models.RestResponses.Payment;
using Galralio.Core.Models.RestResponses.PromoCodes;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Settings;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Purchase
{
    public class PurchaseTariffPageVM : PurchaseWithPromocodeBasePageVM<PurchaseTariffNavigationParameter>
    {
        private readonly ISettingsService _settingsService;
        private int? _duration;
        private int? _prePublishPrice;
        private int[] _regionsIds;
        private int? _selectedRegionId;
        private int? _tariffId;
        private bool _isDemo;
        private bool _isUpsale;
        private int? _checksCount;

        [Reactive] public bool IsPrePublish { get; set; }
        [Reactive] public string PageTitle { get; set; }

        [Reactive] public bool IsAutoteka { get; set; }
        [Reactive] public int? AutotekaId { get; set; }

        [Reactive] public bool HasTariff { get; private set; }
        [Reactive] public bool IsChangingRegions { get; set; }

        [Reactive] public bool IsAuction { get; set; }

        private bool _isAttentionInfo;

        public PurchaseTariffPageVM(IPaymentManager paymentManager, ISettingsService settingsService) : base(
            paymentManager,
            settingsService)
        {
            _settingsService = settingsService;
        }

        public override string Title => PageTitle;

        /// <summary>
        /// Flags come from which parameter values are present. Non-null RegionsIds means
        /// pre-publish, non-null AutotekaId enables the package, and non-null TariffId sets
        /// HasTariff. The page title falls back to Name.
        /// </summary>
        public override void Prepare(PurchaseTariffNavigationParameter param)
        {
            (_tariffId, _regionsIds, _selectedRegionId, _duration, _isUpsale, _checksCount) =
                (param.TariffId, param.RegionsIds, param.SelectedRegionId, param.Duration, param.IsUpsale, param.ChecksCount);
            (IsPrePublish, IsAutoteka, AutotekaId, IsChangingRegions, IsAuction, HasTariff) =
                (param.RegionsIds != null, param.AutotekaId != null, param.AutotekaId, param.IsChangingRegions, param.IsAuction, param.TariffId != null);
            PageTitle = param.Title ?? param.Name;
            SelectedPromoCode = param.PromoCode;
            UpdatePromoCodeDescription();
            base.Prepare(param);
        }

        protected override IPurchaseData GetMakePaymentRequest()
        {
            ItemOptions[] itemOption = Array.Empty<ItemOptions>();
            // The first flag is true when IsAutoteka is set or when the checks count is positive;
            // a null count compares false. For example, IsAutoteka false with 3 checks gives true,
            // and with a null count gives false.
            var tariffData = new TariffData(
                !IsAutoteka && _checksCount > 0 || IsAutoteka,
                _checksCount,
                IsChangingRegions,
                IsPrePublish,
                _selectedRegionId,
                _tariffId);

            // Items are added in a fixed order: subscription, pre-publish, package, region change,
            // auction. Each Append result is reassigned to itemOption.
            if (_tariffId != null)
            {
                itemOption = itemOption.Append(new ItemOptions(new BuySubscriptionData(_tariffId ?? 0, _isUpsale, tariffData)));
            }

            if (IsPrePublish)
            {
                itemOption = itemOption.Append(new ItemOptions(new BuyPrePublishData(_regionsIds, _selectedRegionId, _duration)));
            }

            if (IsAutoteka && AutotekaId != null)
            {
                itemOption = itemOption.Append(new ItemOptions(new BuyAutotekaPackage(AutotekaId.Value)));
            }

            if (IsChangingRegions)
            {
                itemOption = itemOption.Append(new ItemOptions(new BuyChangingRegions()));
            }
            if (IsAuction)
            {
                itemOption = itemOption.Append(new ItemOptions(new BuyAuctionPackage(AuctionType.Auction30Days)));
                // Building an auction request switches UseBalance off on the view model itself.
                // That value persists after this call and is also the one passed to BuyData below.
                UseBalance = false;
            }

            return new BuyData(SelectedPromoCode?.Id, UseBalance, _isUpsale, tariffData, itemOption);
        }


        protected override void UpdatePromoCodeDescription()
        {
            // For a package-only purchase, with no tariff, pre-publish or region change, the promo
            // code is hidden and no description is computed.
            if (IsAutoteka && _tariffId == null && !IsPrePublish && !IsChangingRegions)
            {
                HasPromoCode = false;
                IsPromoCodeVisible = false;
                return;
            }

            base.UpdatePromoCodeDescription();
        }
    }
}
