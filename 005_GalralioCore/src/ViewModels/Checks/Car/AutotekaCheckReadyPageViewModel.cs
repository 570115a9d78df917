/*
 * Shows a finished Autoteka report in a web view and offers download, sharing and garage actions.
 * Prepare must run first: it takes the report's web link and type from the navigation parameter
 * and decides whether the Lite layout and the garage tip apply. The garage button either opens the
 * user's cars or walks through purchase details and creating a car from the report. Afterwards it
 * marks the report as in the garage and refreshes the tip and button text. Tip interactions and
 * other actions send clickstream events, and hiding the tip is persisted in settings.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Check;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Managers.InAppCommunications;
using Galralio.Core.Models.Dto.Check;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Dto.Garage;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Parameters.Garage;
using Galralio.Core.Resources;
using Galralio.Core.Services.ChecksInfo;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Checks.Car
{
    public class AutotekaCheckReadyPageViewModel : BasePageViewModel<AutotekaCheckReadyPageNavigationParameter>,
        IWebViewPageVm
    {
        /// <summary>
        /// Position of the garage tip's triangle: 104 is used for Lite checks and 148 for every
        /// other case (see Prepare).
        /// </summary>
        private const double OffsetWithoutDownloadButton = 104.0;
        private const double OffsetWithDownloadButton = 148.0;
        private readonly ICheckManager _checkManager;
        private readonly IDialogsService _dialogsService;
        private readonly ISettingsService _settingsService;
        private AutotekaCheckReadyPageNavigationParameter _parameter;
        private readonly IGarageManager _garageManager;
        private readonly IInAppCommunicationsManager _inAppCommunicationsManager;

        public AutotekaCheckReadyPageViewModel(ICheckManager checkManager,
            ISettingsService settingsService,
            IDialogsService dialogsService,
            IChecksInfoService checksInfoService,
            IGarageManager garageManager,
            IInAppCommunicationsManager inAppCommunicationsManager)
        {
            _checkManager = checkManager;
            _settingsService = settingsService;
            _dialogsService = dialogsService;
            _garageManager = garageManager;
            _inAppCommunicationsManager = inAppCommunicationsManager;
            // These defaults hold only until Prepare replaces them with values from the report.
            IsLiteCheck = true;
            Url = string.Empty;
            IsGarageEnabled = ConstUtils.UseGarage(settingsService);

            DownloadCheckCommand =
                this.CreateCommandFromTask(DownloadCheckAsync);
            
            ShareCheckCommand =
                this.CreateCommandFromTask(ShareCheckAsync);
            
            AddMyCarCommand = 
                this.CreateCommandFromTask(AddMyCarAsync);
            
            ShowGarageTipDescriptionCommand =
                this.CreateCommandFromTask(ShowGarageTipDescriptionAsync);
            
            HideGarageTipCommand =
                this.CreateCommandFromAction(HideGarageTip);

            // CheckInfo is fixed at construction; it stays null when the checks info service has
            // no value.
            if (checksInfoService.Info.HasValue)
            {
                CheckInfo = AutotekaResourceStrings.AutotekaLiteCheckInfo;
            }
        }
        public ICommand ShowGarageTipDescriptionCommand { get; }
        public ICommand HideGarageTipCommand { get; }
        public ICommand AddMyCarCommand { get; }
        public ICommand DownloadCheckCommand { get; }
        public ICommand ShareCheckCommand { get; }

        [Reactive]
        public bool IsLiteCheck { get; private set; }

        [Reactive]
        public bool IsInGarage { get; private set; }
        
        [Reactive]
        public string InGarageText { get; private set; }

        public string CheckInfo { get; }

        public WebViewTargetUrlAction[] TargetUrlActions { get; private set; }

        public string Url { get; private set; }

        public bool IsRelative => false;
        
        [Reactive]
        public double TipTriangleOffset { get; private set; }

        [Reactive]
        public bool ShowGarageTip { get; private set; }
        
        public bool IsGarageEnabled { get; }

        public override void Prepare(AutotekaCheckReadyPageNavigationParameter parameter)
        {
            _parameter = parameter;
            Url = _parameter.HistoryItemDto.WebLink;
            TargetUrlActions = Url.GetWebViewTargetUrlActions();
            // True only for a Lite report and only when the user info reports that purchases are
            // enabled; a Full report is never treated as Lite.
            IsLiteCheck = _parameter.HistoryItemDto.CheckType == AutotekaCheckType.Lite && SettingsService.UserInfo.IsPurchaseEnable();
            TipTriangleOffset = IsLiteCheck ? OffsetWithoutDownloadButton : OffsetWithDownloadButton;
            IsInGarage = _parameter.HistoryItemDto.IsInGarage;
            // Must run after IsInGarage is set, since the tip's visibility and the button text
            // depend on it.
            UpdateForGarage();
            
            // The popup-show event is sent only when the tip is actually visible.
            if (ShowGarageTip)
            {
                ClickstreamProvider.Instance.Send(new LorvitraMyAutoInfoPopupShowV0(
                    "check"));
            }
        }

        private async Task AddMyCarAsync()
        {
            // A car already in the garage just opens the cars list; nothing is created again.
            if (IsInGarage)
            {
                await NavigationManager.ShowMyCarsPageAsync();
                return;
            }
            
            var purchaseDetailsParameter = new MyCarPurchaseDetailsPageNavigationParameter
            {
                PurchaseDetails = new PurchaseDetailsContainer()
            };

            var result = await NavigationManager.ShowMyCarPurchaseDetailsPageAsync(purchaseDetailsParameter);
            // A null result means the purchase details page returned nothing, so no car is created
            // and no add event is sent.
            if (result is null)
            {
                return;
            }
            
            ClickstreamProvider.Instance.Send(new LorvitraMyAutoAddCarV1(
                "check"));
            var reportId = _parameter.HistoryItemDto.Id;
            var createResult = await _garageManager.CreateFromCheckAsync(reportId);
                        
            if (createResult is null)
            {
                return;
            }
                        
            // Creation takes two steps: a car is created from the report, and the result is then
            // added together with the entered purchase details. Either step returning nothing
            // leaves the page state unchanged.
            var addResult = await ConstUtils.AddMyCarFromReportAsync(
                _garageManager,
                reportId,
                NavigationManager,
                _dialogsService,
                createResult,
                result.PurchaseDetails);
                        
            if (!addResult.HasValue)
            {
                //ошибка при попытке добавления ТС. err
                return;
            }

            // The page is updated locally instead of being reloaded, which hides the tip and
            // switches the button text.
            IsInGarage = true;
            UpdateForGarage();
        }

        private async Task DownloadCheckAsync()
        {
            var check = _parameter.HistoryItemDto;
            ClickstreamProvider.Instance.Send(new LorvitraCarCheckDownloadV0());
            await HProvider.Shared.LauncherOpenAsync(check.PdfLink);
        }

        private async Task ShareCheckAsync()
        {
            var link = await _checkManager.ShareAutotekaAsync(_parameter.HistoryItemDto.Id);
            // Surrounding double quotes are stripped from the returned link, so "abc" becomes abc.
            link = link.Trim('"');
            ClickstreamProvider.Instance.Send(new LorvitraCarCheckShareV0());
            var checkType = _parameter.HistoryItemDto.CheckType;
            // The share title depends on the check type; any type other than Lite or Full throws
            // NotSupportedException before anything is shared.
            var checkTypeText = checkType switch
            {
                AutotekaCheckType.Lite => AutotekaResourceStrings.AutotekaLite2,
                AutotekaCheckType.Full => AutotekaResourceStrings.AutotekaFull2,
                _ => throw new NotSupportedException(checkType.ToString())
            };

            await HProvider.Shared.ShareRequestAsync(checkTypeText, null, link);
        }

        private void HideGarageTip()
        {
            ClickstreamProvider.Instance.Send(new LorvitraMyAutoInfoPopupActionV0(
                "close",
                "check"));
            // Persisting the flag keeps the tip hidden on later report pages too, not only on this
            // one.
            _settingsService.ShowGarageTipInCheckReport = false;
            ShowGarageTip = false;
        }

        private Task ShowGarageTipDescriptionAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraMyAutoInfoPopupActionV0(
                "how_to_add",
                "check"));
            return ConstUtils.ShowInAppCommunicationAsync(_inAppCommunicationsManager, _settingsService, NavigationManager,
                3981);
        }
        
        private void UpdateForGarage()
        {
            // The tip shows only when the garage feature is on, the user has not dismissed the
            // tip, and the car is not yet in the garage.
            ShowGarageTip = IsGarageEnabled && _settingsService.ShowGarageTipInCheckReport && !IsInGarage;
            // The button label differs depending on whether the car is already in the garage.
            InGarageText = IsInGarage ? "В мои авто" : "Отметить выкуп";
        }
    }
}
