/*
 * Shows the vehicle history report previews found for a number or feed id, lets the user open
 * existing reports, and lets them buy a Lite or Full report from their check balance or with
 * money. Prepare stores the navigation parameter and either renders the preview it carries through
 * Update or loads one with UpdateAsync. Update rebuilds the Checks list and a lookup from each
 * listed entry to its DTO, which SelectCheckAsync uses to open a report. The buy commands call
 * BuyAutotekaForCheckAsync, which uses the balance or goes through a purchase page and waits on a
 * TaskCompletionSource. A payment that is not confirmed as successful is kept and checked again
 * when the page reappears, after which the preview is reloaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Client;
using Dorvira.Clickstream.Generated.Events;
using CommunityToolkit.Mvvm.Input;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Check;
using Galralio.Core.Managers.Payment;
using Galralio.Core.Managers.Services;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.Dto.Check;
using Galralio.Core.Models.RestRequests.Check;
using Galralio.Core.Models.RestResponses.Check;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Resources;
using Galralio.Core.Services.ChecksInfo;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Purchase;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Checks.Car;

public class AutotekaFoundChecksPageViewModel : BasePageViewModel<AutotekaFoundChecksPageNavigationParameter>,
    IAutotekaBalanceInfo
{
    private readonly ICheckManager _checkManager;
    private readonly IChecksInfoService _checksInfoService;
    /// <summary>
    /// Maps each entry built by Update to the preview DTO it came from; Update clears and refills
    /// it, and SelectCheckAsync reads it to find the check id.
    /// </summary>
    private readonly IDictionary<AutotekaReportDescription, AutotekaCheckInfoDto> _checksWithDto;
    private readonly IPaymentManager _paymentManager;
    private readonly IServicesManager _servicesManager;
    private readonly ISettingsService _settingsService;
    /// <summary>
    /// Wait before SetBuyFromMoney queries a pending payment's state.
    /// </summary>
    private readonly TimeSpan _buyReportDelay = TimeSpan.FromSeconds(3);
    private AutotekaStartPageDto? _autotekaStartPageDto;
    /// <summary>
    /// Payment from the purchase page that did not report success; SetBuyFromMoney takes it and
    /// clears it, so it is checked at most once.
    /// </summary>
    private AutotekaBuyCheckWaitingPaymentModel? _lastBuyReportRequest;
    /// <summary>
    /// Pending result of the purchase page; ViewAppearing completes it with null, and a new payment
    /// completes the old one with null before replacing it.
    /// </summary>
    private TaskCompletionSource<PurchaseResult?>? _makePaymentTcs;

    private AutotekaFoundChecksPageNavigationParameter? _parameter;
    private AutotekaPreviewDto? _preview;

    /// <summary>
    /// Set when a money payment succeeded in the current buy flow, so BuyAutotekaForCheckAsync
    /// stops instead of ordering a second report.
    /// </summary>
    private bool _paidFromMoney;

    public AutotekaFoundChecksPageViewModel(ICheckManager checkManager, IPaymentManager paymentManager,
        IServicesManager servicesManager, ISettingsService settingsService, IChecksInfoService checksInfoService)
    {
        _checkManager = checkManager;
        _paymentManager = paymentManager;
        _servicesManager = servicesManager;
        _settingsService = settingsService;
        _checksInfoService = checksInfoService;
        LiteCheckPriceStr = string.Empty;
        FullCheckPriceStr = string.Empty;
        ShowLiteChecksInfo = true;

        // Starts a balance refresh; the subscription then sets BalanceStr to the formatted
        // balance, or null when the balance is hidden or IsAppStoreChecking is set.
        _checksInfoService.Update();
        ((IAutotekaBalanceInfo)this).SubscribeChecksInfo(checksInfoService, a => BalanceStr = a.ShowBalance && !IsAppStoreChecking
            ? a.Balance.ToPrice()
            : null);

        _checksWithDto = new Dictionary<AutotekaReportDescription, AutotekaCheckInfoDto>();
        Checks = Enumerable.Empty<AutotekaReportDescription>();
        BuyAutotekaLiteButtonText = AutotekaResourceStrings.BuyAutotekaLite2;
        BuyAutotekaFullButtonText = AutotekaResourceStrings.BuyAutotekaFull2;

        AutotekaLiteIncludedInfo = AutotekaResourceStrings.AutotekaLiteChecksInfo2.SplitCheckInfo();
        AutotekaFullIncludedInfo = AutotekaResourceStrings.AutotekaFullChecksInfo2.SplitCheckInfo();
        // Items of the Full list that are absent from the Lite list, so the Lite card can show
        // what it lacks.
        AutotekaLiteExcludedInfo = AutotekaFullIncludedInfo.Where(o => !AutotekaLiteIncludedInfo.Contains(o)).ToList();

        ShowLiteCheckSampleCommand = this.CreateCommandFromTask(ShowLiteCheckSampleAsync);
        ShowFullCheckSampleCommand = this.CreateCommandFromTask(ShowFullCheckSampleAsync);
        BuyAutotekaLiteCheckCommand = this.CreateCommandFromTask(() => BuyAutotekaForCheckAsync(AutotekaCheckType.Lite));
        BuyAutotekaFullCheckCommand = this.CreateCommandFromTask(() => BuyAutotekaForCheckAsync(AutotekaCheckType.Full));
        UpdateCommand = this.CreateCommandFromTask(UpdateAsync);

        // Only appearing events with value true pass, throttled by 100 ms; Publish shares one
        // source so the Skip subscription is attached before Connect starts it.
        var appearingSignal = IsAppearingObservable.Where(a => a).ThrottleMs(100).ToSignal();
        var resubscription = appearingSignal.Publish();

        // Each completed run of setBuyCommand is throttled and then triggers UpdateAsync, so the
        // preview is reloaded after a pending payment has been checked.
        var setBuyCommand = this.CreateCommandFromTask(SetBuyFromMoney, null, false);
        setBuyCommand.ThrottleMs(100).InvokeCommand(
            this.CreateCommandFromTask(UpdateAsync, null, false))
                .DisposeWith(SubscriptionDisposables);

        // Skip(1) ignores the first appearance, so pending payments are checked only when the user
        // comes back to the page.
        resubscription
            .Skip(1)
            .InvokeCommand(setBuyCommand)
            .DisposeWith(SubscriptionDisposables);

        resubscription
            .Connect()
            .DisposeWith(SubscriptionDisposables);

        // The select-report header shows only while the lite info is visible and at least one buy
        // button is shown.
        this.WhenAnyValue(o => o.ShowBuyLiteCheck, o => o.ShowBuyFullCheck, o => o.ShowLiteChecksInfo)
            .Subscribe(o => ShowSelectReportTitle = (o.Item1 || o.Item2) && o.Item3)
            .DisposeWith(SubscriptionDisposables);
    }

    [Reactive]
    public IEnumerable<AutotekaReportDescription> Checks { get; private set; }

    [Reactive]
    public string LiteCheckPriceStr { get; private set; }

    [Reactive]
    public string FullCheckPriceStr { get; private set; }

    [Reactive]
    public bool ShowLiteChecksInfo { get; private set; }

    [Reactive]
    public bool ShowBuyLiteCheck { get; private set; }

    [Reactive]
    public bool ShowBuyFullCheck { get; private set; }

    [Reactive]
    public bool ShowSelectReportTitle { get; private set; }

    [Reactive]
    public string SelectReportTitle { get; private set; }

    [Reactive]
    public bool IsNewCheck { get; private set; }

    [Reactive]
    public string OldCheckTitleMessage { get; private set; }

    [Reactive]
    public string BuyAutotekaLiteButtonText { get; private set; }

    [Reactive]
    public string BuyAutotekaFullButtonText { get; private set; }

    [Reactive]
    public string BalanceStr { get; private set; }

    public IEnumerable<string> AutotekaLiteIncludedInfo { get; }
    public IEnumerable<string> AutotekaLiteExcludedInfo { get; }
    public IEnumerable<string> AutotekaFullIncludedInfo { get; }

    public ICommand ShowLiteCheckSampleCommand { get; }
    public ICommand ShowFullCheckSampleCommand { get; }

    public ICommand BuyAutotekaLiteCheckCommand { get; }
    public ICommand BuyAutotekaFullCheckCommand { get; }
    public ICommand UpdateCommand { get; }

    [Reactive]
    public ChecksBalanceInfoDto ChecksInfo { get; set; }

    public override void Prepare(AutotekaFoundChecksPageNavigationParameter parameter)
    {
        _parameter = parameter;

        _autotekaStartPageDto = parameter.AutotekaStartPageDto;
        _preview = parameter.Preview;
        ShowSelectReportTitle = false;
        OldCheckTitleMessage = "Вы уже проверяли авто";

        // A preview passed in at navigation is rendered at once; otherwise it is loaded over the
        // network through UpdateCommand.
        if (_preview != null)
        {
            Update(_preview, parameter.RequestType);
        }
        else
        {
            UpdateCommand.InvokeCommand();
        }
    }

    public override void ViewAppearing()
    {
        // A return to this page ends any pending wait on the purchase page with null, which makes
        // PayAndStartCheckingAvailableChecksCount return without acting; TrySetResult has no
        // effect if a result was already set.
        _makePaymentTcs?.TrySetResult(null);
        base.ViewAppearing();
    }

    /// <summary>
    /// Needs a number or feed id and a request type, else nothing happens; a positive feed id takes
    /// priority over the number, and the Lite preview is always requested. A null payload leaves
    /// the page unchanged; otherwise Update runs on the main thread because it sets bound
    /// properties.
    /// </summary>
    public async Task UpdateAsync()
    {
        var number = _parameter?.Number;
        var feedId = _parameter?.FeedId;
        if (number is null && feedId is null)
            return;

        var requestType = _parameter?.RequestType;
        if (!requestType.HasValue)
            return;

        var res = feedId is > 0
                      ? await _checkManager.AutotekaPreviewAsync(feedId.Value, AutotekaCheckType.Lite, true)
                      : await _checkManager.AutotekaPreviewAsync(number, AutotekaCheckType.Lite);

        if (res.payload is null)
            return;
        HProvider.Shared.BeginInvokeOnMainThread(() => Update(res.payload, requestType.Value));
    }

    /// <summary>
    /// Resets the buy buttons and title, then walks every check preview, setting up buy buttons for
    /// the types that have a status and listing entries that have data.
    /// </summary>
    public void Update(AutotekaPreviewDto previewData, NumberType requestType)
    {
        _preview = previewData;
        IsNewCheck = false;
        ShowBuyLiteCheck = false;
        ShowBuyFullCheck = false;
        SelectReportTitle = string.Empty;
        var purchaseEnable = _settingsService.UserInfo.IsPurchaseEnable();
        var autotekaReports = new List<AutotekaReportDescription>();
        var checkPreviews = previewData.CheckPreviews;

        // Whether the preview as a whole is a new check; this decides below whether new-check
        // entries are listed.
        IsNewCheck = AutotekaUtils.IsNewCheck(checkPreviews);
        _checksWithDto.Clear();

        // An empty ChecksToShow means no filter and leaves ShowLiteChecksInfo as it was; a
        // non-empty one shows the lite info only when Lite is in it.
        var checksToShow = _parameter?.ChecksToShow ?? Array.Empty<AutotekaCheckType>();
        if (checksToShow.Any())
            ShowLiteChecksInfo = checksToShow.Contains(AutotekaCheckType.Lite);

        foreach (var autotekaCheckInfoDto in checkPreviews)
        {
            var preview = autotekaCheckInfoDto.Preview;
            if (checksToShow.Any() && !checksToShow.Contains(autotekaCheckInfoDto.CheckType))
                continue;

            // A non-default status enables the buy button for that type when purchases are enabled
            // or the balance has checks of that type; the text depends on the balance and is
            // replaced by the update text when this check was made before.
            if (preview.Status != default(CheckStatus))
            {
                if (autotekaCheckInfoDto.CheckType == AutotekaCheckType.Full)
                {
                    ShowBuyFullCheck = purchaseEnable || ChecksInfo.HasFullChecks;
                    FullCheckPriceStr = autotekaCheckInfoDto.Price.ToPrice(SignOptions.None);
                    BuyAutotekaFullButtonText = ChecksInfo.HasFullChecks
                                                    ? AutotekaResourceStrings.BuyAutotekaFull2
                                                    : AutotekaResourceStrings.BuyAutotekaFull;
                    if (!autotekaCheckInfoDto.IsNewCheck)
                        BuyAutotekaFullButtonText = AutotekaResourceStrings.UpdateAutoteka;
                }

                if (autotekaCheckInfoDto.CheckType == AutotekaCheckType.Lite)
                {
                    ShowBuyLiteCheck = purchaseEnable || ChecksInfo.HasLiteChecks;
                    LiteCheckPriceStr = autotekaCheckInfoDto.Price.ToPrice(SignOptions.None);
                    BuyAutotekaLiteButtonText = ChecksInfo.HasLiteChecks
                                                    ? AutotekaResourceStrings.BuyAutotekaLite2
                                                    : AutotekaResourceStrings.BuyAutotekaLite;
                    if (!autotekaCheckInfoDto.IsNewCheck)
                        BuyAutotekaLiteButtonText = AutotekaResourceStrings.UpdateAutotekaLite;
                }
            }

            // Previews without data get no list entry, though they may still have set up a buy
            // button above.
            var data = preview.Data;
            if (data == null)
                continue;
            // For a check made before, entries for new checks are skipped, so only earlier reports
            // are listed.
            if (!IsNewCheck && autotekaCheckInfoDto.IsNewCheck)
                continue;

            var title = $"{data.Brand}, {data.Year}";
            // The VIN is masked only for lookups that were not by VIN, and only when it is shorter
            // than 5 characters or already contains '*'. Example: "WVWZ*****" becomes "WVWZ"
            // followed by 13 asterisks. A VIN shorter than 4 characters keeps all its characters
            // before the asterisks.
            var hideVin = requestType != NumberType.Vin && (preview.Vin.Length < 5 || preview.Vin.Contains("*"));
            // Earlier checks with a registration number show that number; the rest show the VIN,
            // masked as described above.
            var description = !autotekaCheckInfoDto.IsNewCheck && !string.IsNullOrWhiteSpace(preview.RegNumber)
                                  ? preview.RegNumber
                                  : hideVin
                                      ? preview.Vin[..Math.Min(4, preview.Vin.Length)] + "*************"
                                      : preview.Vin;

            // Marked as lite only for an earlier Lite check, not for a new one.
            var isLite = autotekaCheckInfoDto.CheckType == AutotekaCheckType.Lite &&
                         !autotekaCheckInfoDto.IsNewCheck;
            var date = preview.LocalPreviewDate.ToString("dd.MM.yyyy", Constants.Culture);
            var autotekaReport = new AutotekaReportDescription(SelectCheckAsync)
            {
                Title = title,
                Description = description,
                IsLite = isLite,
                IsError = autotekaCheckInfoDto.Preview.Status == CheckStatus.Error,
                IsProgress = autotekaCheckInfoDto.Preview.Status == CheckStatus.Progress,
                Date = date,
                HideVin = hideVin,
            };
            var url = preview.Data?.PreviewUrl ?? string.Empty;
            AutotekaUtils.FillAutotekaImage(autotekaReport, url);

            // The same instance is used as the dictionary key and the list item, so a tap on the
            // item finds its DTO.
            _checksWithDto.Add(autotekaReport, autotekaCheckInfoDto);
            autotekaReports.Add(autotekaReport);
        }

        Checks = autotekaReports;

        // The title text is filled only under the same condition as ShowSelectReportTitle in the
        // constructor.
        var title1 = ShowLiteChecksInfo && (ShowBuyFullCheck || ShowBuyLiteCheck)
                         ? "Выберите вариант отчета:"
                         : string.Empty;

        SelectReportTitle = title1;
    }

    /// <summary>
    /// The click event is sent even when nothing opens; a report opens only for a known entry whose
    /// CheckId is positive.
    /// </summary>
    private Task SelectCheckAsync(AutotekaReportDescription check)
    {
        ClickstreamProvider.Instance.Send(new LorvitraCarCheckCheckedCarV0());

        if (!_checksWithDto.TryGetValue(check, out var dto) || dto.CheckId is not > 0)
            return Task.CompletedTask;

        return NavigationManager.ShowAutotekaCheckReportAsync(_checkManager, dto.CheckId!.Value,
                                                              _parameter?.FromPreCheck ?? false);
    }

    /// <summary>
    /// Takes and clears the pending payment first so a second appearance does not check it again;
    /// IsBusy is reset in finally even if the wait or lookup throws.
    /// </summary>
    private async Task SetBuyFromMoney()
    {
        var lastBuyReportRequest = _lastBuyReportRequest;
        _lastBuyReportRequest = null;
        var dto = lastBuyReportRequest?.PreviewToBuy;
        if (lastBuyReportRequest == null || dto == null)
            return;
        try
        {
            MainContentState.IsBusy = true;
            await Task.Delay(_buyReportDelay);
            await OpenReportIfPaid(lastBuyReportRequest.PaymentId, false);
        }
        finally
        {
            MainContentState.IsBusy = false;
        }
    }

    /// <summary>
    /// A payment id of zero or less is ignored; the page opens only when the payment state is
    /// Success and its data holds a nonzero ReportId.
    /// </summary>
    private async Task OpenReportIfPaid(int paymentId, bool fromPrecheck)
    {
        if (paymentId <= 0)
            return;

        var item = await _paymentManager.GetPaymentByIdAsync(paymentId);
        var reportId = item?.Data?.GetIntValue("ReportId");
        if (item?.State != PaymentStateEnum.Success || reportId is null or 0)
            return;

        await NavigationManager.ShowAutotekaCheckNotReadyPageAsync(new AutotekaCheckNotReadyPageNavigationParameter(reportId, fromPrecheck));
    }

    /// <summary>
    /// Returns true only when the balance already covers this type, after sending the balance
    /// event; the caller then orders the report. Otherwise it goes through a money payment when the
    /// preview has this type, and returns false even if that payment succeeds.
    /// </summary>
    private async Task<bool> BuyCheckAsync(AutotekaCheckType checkType)
    {
        if (_checksInfoService.Info.HasEnoughChecks(checkType))
        {
            IClickstreamEvent eventData = checkType switch
                            {
                                AutotekaCheckType.Lite => new LorvitraCarCheckGetLiteV1("balance"),
                                _                      => new LorvitraCarCheckGetFullV1("balance"),
                            };
            ClickstreamProvider.Instance.Send(eventData);

            return true;
        }

        // This uses the preview last shown by Update, whether passed in at navigation or loaded
        // by UpdateAsync.
        var previewToBuy = _preview?.CheckPreviews.FirstOrDefault(o => o.CheckType == checkType);
        if (previewToBuy != null)
            await PayAndStartCheckingAvailableChecksCount(checkType, previewToBuy);

        return false;
    }

    /// <summary>
    /// Sends the money event, then opens the purchase page with the price, feed id and number, and
    /// waits until the page or ViewAppearing completes the TaskCompletionSource.
    /// </summary>
    private async Task PayAndStartCheckingAvailableChecksCount(AutotekaCheckType checkType,
                                                               AutotekaCheckInfoDto previewToBuy)
    {
        IClickstreamEvent eventType = checkType switch
                        {
                            AutotekaCheckType.Lite => new LorvitraCarCheckGetLiteV1("money"),
                            _                      => new LorvitraCarCheckGetFullV1("money"),
                        };
        ClickstreamProvider.Instance.Send(eventType);

        _makePaymentTcs?.TrySetResult(null);
        _makePaymentTcs = new TaskCompletionSource<PurchaseResult?>();
        await NavigationManager.NavigateAsync<PurchaseAutotekaCheckPageVM, PurchaseAutotekaCheckNavParam>(
                                                                                                          new PurchaseAutotekaCheckNavParam(null,
                                                                                                                                            checkType,
                                                                                                                                            previewToBuy
                                                                                                                                               .Price,
                                                                                                                                            _parameter?.FeedId,
                                                                                                                                            _parameter?.Number,
                                                                                                                                            _makePaymentTcs));

        var result = await _makePaymentTcs.Task;
        if (result == null)
            return;

        // A successful payment opens the report from the payment's ReportId with fromPrecheck true
        // and marks the flow as handled.
        if (result is { WasSuccessfullyPaid: true })
        {
            _paidFromMoney = true;
            await OpenReportIfPaid(result.Id, true);
            return;
        }

        // Any other non-null result is kept so that SetBuyFromMoney checks the payment again when
        // the page reappears.
        _lastBuyReportRequest = new AutotekaBuyCheckWaitingPaymentModel
        {
            PreviewToBuy = previewToBuy,
            PaymentId = result.Id,
        };
    }

    /// <summary>
    /// Refreshes the balance after the buy attempt whatever its outcome. It stops if a money
    /// payment already opened the report, or if no balance was used and the refreshed balance is
    /// still short.
    /// </summary>
    private async Task BuyAutotekaForCheckAsync(AutotekaCheckType checkType)
    {
        _paidFromMoney = false;
        var bought = await BuyCheckAsync(checkType);
        var updatedChecksInfo = await _checksInfoService.UpdateAsync();

        if (_paidFromMoney)
            return;

        // Example: balance 0 and a payment that did not report success gives bought false; if the
        // refreshed balance now covers the type, the report is still ordered below.
        if (!bought && !updatedChecksInfo.HasEnoughChecks(checkType))
            return;

        // Orders the report by number, or an empty string when it is absent, together with the
        // feed id; a null result or id ends the flow without navigation.
        var checkResult = await _checkManager.AutotekaReportAsync(new AutotekaCheckRequest(_parameter?.Number ?? string.Empty, _parameter?.FeedId, checkType, true), CancellationToken.None);
        var id = checkResult?.Id;

        if (id == null)
            return;

        await NavigationManager.ShowAutotekaCheckNotReadyPageAsync(new AutotekaCheckNotReadyPageNavigationParameter(checkResult.Id, _parameter?.FromPreCheck == true));
        // The balance is refreshed again without awaiting, since ordering the report may have used
        // a check.
        _checksInfoService.UpdateAsync().FireAndForget();
    }

    /// <summary>
    /// The sample uses the start page data from navigation; it is null until Prepare runs.
    /// </summary>
    private Task ShowCheckSampleAsync(AutotekaCheckType autotekaCheckType) =>
        AutotekaUtils.ShowAutotekaCheckSample(autotekaCheckType, NavigationManager, _autotekaStartPageDto);

    private Task ShowLiteCheckSampleAsync() => ShowCheckSampleAsync(AutotekaCheckType.Lite);

    private Task ShowFullCheckSampleAsync() => ShowCheckSampleAsync(AutotekaCheckType.Full);
}
