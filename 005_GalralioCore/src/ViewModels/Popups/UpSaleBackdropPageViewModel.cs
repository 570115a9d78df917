/*
 * Backs an upsell overlay. UpdateData copies the offer's texts, image and hint from the navigation
 * parameter into reactive properties and keeps the parameter for later. The two purchase commands
 * check the network, hand the offer's tariff to BuyTariffsActions and then close the overlay. They
 * build the same purchase parameter except for one boolean flag. The overlay's declared result
 * type is ReviewDto.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Common;
using Galralio.Core.Common.Helpers;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Network;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Core.ViewModels.Tariffs.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Popups
{
    public class UpSaleBackdropPageViewModel : BaseOverlayVm<UpSaleNavigationParameter, ReviewDto>
    {
        /// <summary>
        /// Minimum display width, exclusive, above which the offer image is shown.
        /// </summary>
        private const int ScreenWidthForImageShow = 360;
        private readonly BuyTariffsActions _buyTariffsActions;
        private readonly IDialogsService _dialogsService;
        private readonly INetworkService _networkService;
        private UpSaleNavigationParameter _parameter;

        [Reactive]
        public string Title { get; private set; }

        [Reactive]
        public string Description { get; private set; }

        [Reactive]
        public string ButtonText { get; private set; }

        [Reactive]
        public string InfoTitle { get; private set; }

        [Reactive]
        public string InfoDescription { get; private set; }

        [Reactive]
        public string Image { get; private set; }

        [Reactive]
        public bool ShowTopInfo { get; private set; }

        [Reactive]
        public bool IsUpsaleVisible { get; private set; }

        [Reactive]
        public string Hint { get; private set; }

        public ICommand PurchaseCommand { get; set; }
        public ICommand PurchaseRestrictCommand { get; set; }

        public UpSaleBackdropPageViewModel(BuyTariffsActions buyTariffsActions,
            IDialogsService dialogsService,
            INetworkService networkService)
        {
            _buyTariffsActions = buyTariffsActions;
            _dialogsService = dialogsService;
            _networkService = networkService;
            PurchaseCommand = this.CreateCommandFromTask(PurchaseAsync);
            PurchaseRestrictCommand = this.CreateCommandFromTask(PurchaseRestrictAsync);
        }

        public override void UpdateData(UpSaleNavigationParameter parameter)
        {
            // A null parameter leaves every property and the stored parameter as they were.
            if (parameter == null)
            {
                return;
            }

            _parameter = parameter;
            Title = parameter.Model?.Title;
            Description = parameter.Model?.Description;
            ButtonText = parameter.Model?.ButtonText;
            InfoTitle = parameter.Model?.InfoTitle;
            InfoDescription = parameter.Model?.InfoDescription;
            // Narrow screens get no image: a width of 360 gives an empty string, while 361 shows
            // the model's image.
            Image = CoreDisplayHelper.Width > ScreenWidthForImageShow
                ? parameter.Model?.Image
                : string.Empty;

            // The top info block appears only when the model has a non-empty hint.
            ShowTopInfo = !string.IsNullOrEmpty(parameter.Model?.Hint);

            // The `is` patterns reject null: if UserInfo or UseApplePay is missing, or CanUpsale
            // is null, the upsell stays hidden.
            IsUpsaleVisible = SettingsService.UserInfo?.UseApplePay is false &&
                              parameter.Model?.CanUpsale is true;
            // Never null, unlike the other texts, which stay null when Model is null.
            Hint = parameter.Model?.Hint ?? string.Empty;
        }

        private async Task PurchaseAsync()
        {
            // Short-circuits: when a network-issue toast is already showing, the connectivity
            // check is skipped and the purchase goes ahead; otherwise a failed check replaces the
            // current toast with a red network-problem toast and stops.
            if (_networkService.IsNetworkIssueToastShown is false &&
                await _networkService.CheckAvailableNetworkAccess() is false)
            {
                await _dialogsService.CloseCurrentToastAsync();
                _dialogsService.Toast("Проблемы с сетью", backgroundColor: CoreColors.TextDanger);
                return;
            }

            // Nothing happens without a tariff to buy, and the overlay stays open.
            if (_parameter.Model?.Tariff == null)
            {
                return;
            }

            // Only the tariff item and the three trailing booleans are set; this command passes
            // true as the last boolean, where PurchaseRestrictAsync passes false.
            await _buyTariffsActions.BuyAsync(new PurchaseTariffNavigationParameter(
                null,
                new NewTariffItemViewModel(_parameter.Model.Tariff),
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                false,
                false,
                true,
                null));
            // Closes the overlay only after BuyAsync finishes, and not at all if it throws.
            await HideAsync();
        }

        private async Task PurchaseRestrictAsync()
        {
            // Same network guard as PurchaseAsync.
            if (_networkService.IsNetworkIssueToastShown is false &&
                await _networkService.CheckAvailableNetworkAccess() is false)
            {
                await _dialogsService.CloseCurrentToastAsync();
                _dialogsService.Toast("Проблемы с сетью", backgroundColor: CoreColors.TextDanger);
                return;
            }

            if (_parameter.Model?.Tariff == null)
            {
                return;
            }

            // Differs from PurchaseAsync only in passing false as the last boolean argument.
            await _buyTariffsActions.BuyAsync(
                new PurchaseTariffNavigationParameter(
                    null,
                    new NewTariffItemViewModel(_parameter.Model.Tariff),
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    false,
                    false,
                    false,
                    null));
            await HideAsync();
        }
    }
}
