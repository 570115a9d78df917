/*
 * Drives the resend and call-back countdown on code verification pages. A one-second Rx timer,
 * started in the constructor and observed on the main thread, calls TimerTick. TimerTick counts
 * TimerLeftover down while showing a disabled button with an mm:ss label, and enables the button
 * once the count reaches zero. StartTimerAsync seeds the countdown from the last SMS request time
 * kept in settings, so the wait carries over when the page is left and re-entered.
 * FinishRegistrationAsync checks authorization and either saves the phone as the individual login
 * or shows an error.
 */
using System;
using System.Drawing;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Authorization;

public abstract class BaseVerificationPageViewModel<TParameter> : BasePageViewModel<TParameter>
    where TParameter : class, INavigationParameter {
                
    #region Fields

    private readonly IAuthorizationService _authorizationService;
    private readonly ISettingsService _settingsService;

    private readonly TimeSpan _timerTickInterval = TimeSpan.FromSeconds(1);
    /// <summary>
    /// Minimum wait between code requests; StartTimerAsync and IsTimerExpired both measure against
    /// it.
    /// </summary>
    private readonly TimeSpan _tryWithSmsTimerLeftover = TimeSpan.FromSeconds(30);

    [Reactive]
    public TimeSpan TimerLeftover { get; private set; }
    [Reactive] 
    public string RepeatText { get; private set; }
    [Reactive] 
    public Color RepeatTextColor { get; private set; }
    [Reactive] 
    public Color CodeDidNotComeTextColor { get; private set; }
    [Reactive] 
    public Color RepeatBackgroundColor { get; private set; }
    [Reactive] 
    public bool ErrorOnVerification { get; protected set; }
    [Reactive] 
    public string ErrorText { get; protected set; }
    protected string BasicRepeatText { get; set; }

    #endregion
    
    #region Ctor
    
    public BaseVerificationPageViewModel(
        IAuthorizationService authorizationService,
        ISettingsService settingsService)
    {
        _authorizationService = authorizationService;
        _settingsService = settingsService;

        BasicRepeatText = string.Empty;
        ErrorOnVerification = false;
        ErrorText = string.Empty;

        TimerLeftover = TimeSpan.Zero;
        RepeatText = "Получить код";
        RepeatTextColor = CoreColors.TextInverse;

        // The first tick fires immediately, and the subscription is disposed together with the
        // page's other subscriptions.
        Observable.Timer(TimeSpan.Zero, _timerTickInterval)
                  .ObserveOn(RxApp.MainThreadScheduler)
                  .Subscribe(TimerTick)
                  .DisposeWith(SubscriptionDisposables);

    }
    
    #endregion
    
    #region Methods
    
    protected async Task FinishRegistrationAsync(string phoneNumber)
    {
        // Only a confirmed authorization saves the number; otherwise the page shows an error
        // asking the user to restart the app.
        if (await _authorizationService.CheckAuthAsync())
        {
            _settingsService.SaveLogin(UserTypeEnum.Individual, phoneNumber);
            return;
        }

        ErrorText = "Не удалось войти, попробуйте перезагрузить приложение";
        ErrorOnVerification = true;
    }

    protected Task StartTimerAsync(CancellationToken cancellationToken = default)
    {
        if (_settingsService.LastSmsRequestTime is not null)
        {
            // Example: a request made 12 s ago gives passedTime 12 s, so TimerLeftover becomes 18
            // s; a request made 40 s ago takes the else branch and restarts a full 30 s.
            var passedTime = DateTimeOffset.UtcNow - _settingsService.LastSmsRequestTime.Value;
            
            if (passedTime < _tryWithSmsTimerLeftover)
            {
                TimerLeftover = _tryWithSmsTimerLeftover - passedTime;
            }
            else 
            {
                // Restarting also records now as the request time, so a later call measures from
                // this moment.
                UpdateTimerLeftover();
            }
        }
        else
        {
            UpdateTimerLeftover();
        }

        // Returns a one-tick delay for callers to await; the token cancels only this delay.
        return Task.Delay(_timerTickInterval, cancellationToken);
    }

    /// <summary>
    /// True while fewer call switches have been made than the limit and the SMS is not on its
    /// second attempt; the button label then reads "get new code", otherwise "log in by call".
    /// </summary>
    protected bool CallOrSmsLimitExceeded() =>
        _authorizationService.SwitchToOutCallCount < _authorizationService.SwitchToOutCallLimit
        && !_authorizationService.SecondAttemptToEnterSms;

    protected bool IsTimerExpired()
    {
        return _settingsService.LastSmsRequestTime is null
            || DateTimeOffset.UtcNow - _settingsService.LastSmsRequestTime.Value > _tryWithSmsTimerLeftover;
    }

    #region Private Methods
    
    private void TimerTick(long tick)
    {
        if (TimerLeftover > TimeSpan.Zero)
        {
            // Subtracts one tick, so 18 s becomes 17 s and the label ends in 00:17.
            TimerLeftover = TimerLeftover.Add(-1 * _timerTickInterval);
            var basicRepeatText = CallOrSmsLimitExceeded() ? "Получить новый код" : "Войти по звонку";
            RepeatText = $"{basicRepeatText} {TimerLeftover:mm':'ss}";
            RepeatTextColor = CoreColors.TextDisabledColor;
            RepeatBackgroundColor = CoreColors.BackgroundColor2;
            CodeDidNotComeTextColor = CoreColors.TextDisabledColor;
        }
        else
        {
            TimerLeftover = TimeSpan.Zero;
            RepeatText = CallOrSmsLimitExceeded() ? "Получить новый код" : "Войти по звонку";
            // At zero the button is shown enabled unless the page content is busy.
            RepeatTextColor = MainContentState.IsBusy ? CoreColors.TextDisabledColor : CoreColors.TextInverse;
            RepeatBackgroundColor = MainContentState.IsBusy ? CoreColors.BackgroundColor2 : CoreColors.BgControlMasterPrimary;
            CodeDidNotComeTextColor = CoreColors.BgControlMasterPrimary;
        }
    }

    private void UpdateTimerLeftover()
    {
        TimerLeftover = _tryWithSmsTimerLeftover;
        _settingsService.LastSmsRequestTime = DateTimeOffset.UtcNow;
    }

    #endregion
    
    #endregion
}
