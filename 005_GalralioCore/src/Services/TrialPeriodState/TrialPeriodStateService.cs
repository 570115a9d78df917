/*
 * Emits the time remaining until a trial end time once a second and, when that time runs out, runs
 * a single finishing flow. Start builds the timer only once. Later calls while it runs only move
 * the end time and return the same stream. At zero the timer disposes itself, and after a delay
 * the user is offered the wheel of fortune or, on a trial tariff, a confirm that leads to the
 * tariffs page. Disposing stops the timer and clears the subject, so a later Start builds a new
 * one.
 */
using System;
using System.Threading.Tasks;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.RestResponses.Games;
using Galralio.Core.Navigation;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Settings;
using Polly;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using DebounceMonitoring;

namespace Galralio.Core.Services.TrialPeriodState;

public class TrialPeriodStateService : IDisposable
{
    private readonly IAuthorizationService _authorizationService;
    private readonly IDialogsService _dialogsService;
    private readonly IMobileManager _mobileManager;

    private readonly INavigationManager _navigationManager;
    private readonly ISettingsService _settingsService;
    private IDisposable _timerDisposable;
    private Subject<TimeSpan> _timerSubject;
    private DateTime _validTo;
    /// <summary>
    /// Set once and never reset, so the finishing flow runs at most once per service instance.
    /// </summary>
    private volatile bool _wasShown;

    public TrialPeriodStateService(
        IAuthorizationService authorizationService,
        INavigationManager navigationManager,
        IDialogsService dialogsService,
        IMobileManager mobileManager,
        ISettingsService settingsService)
    {
        _authorizationService = authorizationService;
        _navigationManager = navigationManager;
        _dialogsService = dialogsService;
        _mobileManager = mobileManager;
        _settingsService = settingsService;
    }

    public void Dispose()
    {
        _timerDisposable?.Dispose();
        _timerSubject?.Dispose();
        _timerSubject = null;
    }

    public IObservable<TimeSpan> Start(DateTime validTo, UserInfoModelDto userInfo)
    {
        _validTo = validTo;
        // Only the end time changes on repeat calls. The running timer reads _validTo on each
        // tick.
        if (_timerSubject != null) return _timerSubject.AsObservable();

        _timerDisposable =
            Observable
                .Interval(TimeSpan.FromSeconds(1))
                .StartWith(0L)
                .Select(
                    _ =>
                    {
                        var timeLeft = _validTo - DateTime.Now;

                        return timeLeft > TimeSpan.Zero ? timeLeft : TimeSpan.Zero;
                    })
                .Subscribe(
                    timeLeft =>
                    {
                        // The subject is assigned after Subscribe returns. Until then the ?. drops
                        // ticks, and after Dispose clears it the ?. drops them again.
                        _timerSubject?.OnNext(timeLeft);

                        if (timeLeft > TimeSpan.Zero) return;

                        // Stops the timer and clears the subject before the finish flow starts.
                        Dispose();
                        
                        // Returns if the flow has already run, or if DebounceHere returns true for
                        // this instance.
                        if (_wasShown || DebounceMonitor.DebounceHere(this))
                            return;

                        _wasShown = true;
                        FinishTimer().FireAndForget();
                    });

        _timerSubject = new Subject<TimeSpan>();
        return _timerSubject.AsObservable();
    }

    private async Task FinishTimer()
    {
        // Waits three seconds, then fetches the user again so the choice below uses fresh account
        // data.
        await Task.Delay(3000);

        var (_, userInfo) = await _authorizationService.CheckAuthAndGetUserAsync();
        if (userInfo is { CanSpinWheelOfFortune: true })
        {
            // The wheel is shown on the main thread. Users who can spin never see the confirm
            // below.
            HProvider.Shared.InvokeOnMainThreadAsync(async () => { await ShowWheelFortune(); }).FireAndForget();
            return;
        }

        // Users who are not on a trial tariff get nothing.
        if (!_settingsService.IsTrialTariff())
            return;
        _dialogsService.NewConfirmAsync(
            "60be8799-a0d3-45b4-ad55-15562dd6f375",
            "Тариф «Бизнес» истек",
            "У вас снова действуют ограничения :(\n\nТысячи пользователей уже выбрали свой тариф и эффективно используют функции Galralio в работе – не отставайте и вы!",
            "Перейти в тарифы",
            () => _navigationManager.ShowTariffsPageAsync(NavigationType.Push),
            textAlignment: HTextAlignment.Center,
            titleAlignment: HTextAlignment.Center).FireAndForget();
    }

    private async Task ShowWheelFortune()
    {
        var response = await _mobileManager.InitWheelOfFortune(WheelFortuneType.Trial);
        var model = new WheelOfFortuneModel
        {
            WheelOfFortuneResponse = response,
            WheelFortuneType = WheelFortuneType.Trial
        };

        // Navigation happens only when the wheel initialisation returned a response. Otherwise
        // nothing is shown.
        if (response != null) await _navigationManager.ShowWheelFortuneAsync(model);
    }
}
