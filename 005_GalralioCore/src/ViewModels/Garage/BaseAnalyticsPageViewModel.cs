/*
 * Backs an analytics page with financial totals for a date range. UpdateFinancialInformationAsync
 * fetches the data for StartedOn–EndedOn and stores it in a field. SetFinancialInformation then
 * turns the stored response into display strings, delta arrows, colours and a warning banner, so
 * the fetch must come first; while nothing is stored, SetFinancialInformation does nothing.
 * UpdateAllAsync wraps a page's loading tasks and toggles the skeleton placeholder.
 */
using Galralio.Core.Common;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;
using Serilog;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Services.Platform;
using Galralio.Core.ViewModels.Garage.Items;
using ReactiveUI.Fody.Helpers;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading.Tasks;
using Galralio.Core.Models.RestResponses.Garage;

namespace Galralio.Core.ViewModels.Garage;

public class BaseAnalyticsPageViewModel : BasePageViewModel
{
    private readonly IGarageManager _garageManager;
    protected readonly DateTime defaultStartedOn;
    protected readonly DateTime defaultEndedOn;
    /// <summary>
    /// Kept from the last response so UpdateWarningState can tell whether anything was sold.
    /// </summary>
    private int _totalSold;
    /// <summary>
    /// Null until the first fetch completes.
    /// </summary>
    private GarageCarGetFinancialInformationResponseDto _financialInformation;

    [Reactive]
    public string CompareWithPeriod { get; private set; }

    [Reactive]
    public string FrozenFunds { get; private set; }

    [Reactive]
    public FinancialData Profit { get; set; }

    [Reactive]
    public FinancialData Cost { get; set; }

    [Reactive]
    public FinancialData Sold { get; set; }

    [Reactive]
    public string WarningMessage { get; private set; }

    [Reactive]
    public bool HasWarning { get; private set; }

    [Reactive]
    public bool HasDelta { get; private set; }

    [Reactive]
    public Color WarningBackground { get; private set; }

    [Reactive]
    public Color WarningTextColor { get; private set; }

    [Reactive]
    public string WarningIconSource { get; private set; }

    [Reactive]
    protected DateTime StartedOn { get; set; }

    [Reactive]
    protected DateTime EndedOn { get; set; }

    [Reactive]
    public bool IsSkeleton { get; set; }

    public BaseAnalyticsPageViewModel(IGarageManager garageManager, ITimeService timeService)
    {
        _garageManager = garageManager;
        Profit = new FinancialData();
        Cost = new FinancialData();
        Sold = new FinancialData();
        var now = timeService.Now.Date;
        // End of today at 23:59:59; defaultEndedOn below is midnight on the first of the month, so
        // this pair holds the later time first.
        defaultStartedOn = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59);
        defaultEndedOn = new DateTime(now.Year, now.Month, 1, 0, 0, 0);
    }

    protected virtual Task UpdateAllAsync()
    {
        return Task.CompletedTask;
    }

    protected async Task UpdateAllAsync(Func<Task[]> tasksFactory, Action beforeTasks = null, Action afterTasks = null)
    {
        try
        {
            beforeTasks?.Invoke();
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            // The skeleton appears only if the update runs past 250 ms, so quick loads never flash
            // it.
            var delayTask = Task.Delay(250);
            var updateTask = Task.WhenAll(tasksFactory());
            if (await Task.WhenAny(updateTask, delayTask) == delayTask)
            {
                IsSkeleton = true;
                // Once shown, the skeleton stays at least 700 ms from here: if the tasks finish
                // 150 ms later, a further 550 ms delay follows.
                stopwatch.Restart();
                await updateTask;
                if (stopwatch.ElapsedMilliseconds < 700)
                {
                    await Task.Delay(700 - (int)stopwatch.ElapsedMilliseconds);
                }
            }
        }
        finally
        {
            // Runs even when beforeTasks or a task throws, so the skeleton is cleared and
            // afterTasks still runs while the exception propagates.
            IsSkeleton = false;
            afterTasks?.Invoke();
        }
    }

    protected async Task UpdateFinancialInformationAsync()
    {
        // A reversed range is swapped and widened to whole days, from 00:00:00 to 23:59:59; an
        // ordered range is sent unchanged.
        if (StartedOn > EndedOn)
        {
            var temp = EndedOn;
            EndedOn = StartedOn;
            StartedOn = temp;
            StartedOn = StartedOn.Date.Add(new TimeSpan(0, 0, 0));
            EndedOn = EndedOn.Date.Add(new TimeSpan(23, 59, 59));
        }
        _financialInformation = await _garageManager.GetFinancialInformationAsync(StartedOn, EndedOn);
    }

    /// <summary>
    /// Shows the last loaded financial information: totals with the change against the previous
    /// period (profit and sold count rising is good, cost falling is good), frozen funds and the
    /// warning banner.
    /// </summary>
    protected void SetFinancialInformation()
    {
        var info = _financialInformation;
        if (info == null)
        {
            return;
        }

        var delta = info.Delta;
        // A null delta matches none of the patterns, so HasDelta is true only when at least one of
        // the three totals is set.
        HasDelta = delta is { TotalProfit: not null } or { TotalCost: not null } or { TotalSold: not null };
        _totalSold = info.TotalSold;
        FrozenFunds = GetFormattedFinancial(info.FrozenFunds.ToPrice(addCurrencySymbol: false));
        CompareWithPeriod = delta == null
            ? null
            : $"{delta.StartDate:dd.MM.yyyy} – {delta.EndDate:dd.MM.yyyy}";

        Profit = CreateFinancialData(info.TotalProfit.ToPrice(addCurrencySymbol: false), info.TotalProfit, delta?.TotalProfit, "₽", false);
        Cost = CreateFinancialData(info.TotalCost.ToPrice(addCurrencySymbol: false), info.TotalCost, delta?.TotalCost, "₽", true);
        Sold = CreateFinancialData(info.TotalSold.ToString(), info.TotalSold, delta?.TotalSold, "шт.", false);

        WarningMessage = info.WarningMessage;
        // Must follow the HasDelta and _totalSold assignments, which UpdateWarningState reads.
        UpdateWarningState();
    }

    private FinancialData CreateFinancialData(string total, int current, int? growth, string currency, bool inverted)
    {
        // A missing delta counts as zero for the icon and colour, giving the neutral look, but
        // DeltaTotal stays null so no change text appears.
        var change = growth ?? 0;
        return new FinancialData
        {
            Total = GetFormattedFinancial(total, currency: currency),
            DeltaTotal = growth.HasValue
                ? GetFormattedFinancial(Math.Abs(change).ToString(), CalculateProfitPercentChange(current, change), currency)
                : null,
            DeltaIcon = UpdateDeltaIcon(change),
            DeltaColor = UpdateDeltaColor(change, inverted)
        };
    }

    /// <summary>
    /// Percent of the previous value (current − growth), truncated: 150 and 50 give 50; 110 and −40
    /// give 26. A zero previous value gives 100.
    /// </summary>
    private int CalculateProfitPercentChange(int currentProfit, int growth)
    {
        if (growth == 0)
        {
            return 0;
        }
        double old = currentProfit - growth;
        if (old == 0)
        {
            return 100;
        }
        if (currentProfit == growth)
        {
            return 0;
        }
        return (int)((Math.Abs(growth) / Math.Abs(old)) * 100);
    }

    private string UpdateDeltaIcon(int delta)
    {
        return delta switch
        {
            > 0 => "ic_arrow_up",
            0 => "ic_neutral",
            _ => "ic_arrow_down2"
        };
    }

    /// <summary>
    /// Success colour only for the favourable direction, a rise unless inverted and a fall when
    /// inverted; anything else is secondary.
    /// </summary>
    private Color UpdateDeltaColor(int delta, bool inverted = false)
    {
        return delta switch
        {
            > 0 when !inverted => CoreColors.TextSuccess,
            0 => CoreColors.TextSecondary,
            < 0 when inverted => CoreColors.TextSuccess,
            _ => CoreColors.TextSecondary
        };
    }

    private void UpdateWarningState()
    {
        HasWarning = !string.IsNullOrEmpty(WarningMessage);
        // Styling is chosen before the fallback below, so the no-sales message keeps the info
        // colours and icon even though HasWarning becomes true.
        WarningBackground = HasWarning ? CoreColors.BgBaseWarning : CoreColors.BgBaseInfo;
        WarningTextColor = HasWarning ? CoreColors.TextWarning : CoreColors.TextBlue;
        WarningIconSource = HasWarning ? "ic_alert_triangle" : "ic_info";
        // With no server warning, no delta and no sales, a fixed placeholder message is shown
        // instead.
        if (!HasWarning && !HasDelta && _totalSold == 0)
        {
            WarningMessage = "Данные появятся, как только продадите автомобиль";
            HasWarning = true;
        }
    }

    private string GetFormattedFinancial(string number, int? percent = null, string currency = "₽")
    {
        // A non-breaking space keeps the unit with the number: "5", 12 and "шт." give "5 шт. ·
        // 12%".
        var text = number + "\u00a0" + currency;
        if (percent.HasValue)
        {
            text = text + " · " + $"{percent}%";
        }
        return text;
    }
}
