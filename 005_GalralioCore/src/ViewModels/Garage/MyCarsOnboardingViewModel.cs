/*
 * Runs an auto-advancing carousel of onboarding slides and offers entry points for adding a car or
 * opening the car list. On first appearance it loads a resource bundle, turns it into slide items,
 * shows slide 0 and starts a five-second interval. Each tick goes through a debounced command that
 * runs the next-slide command on the main thread. Manual previous/next moves go through
 * ShowOnboarding, which stops and restarts the timer around each change. Reaching the last slide
 * leaves the timer stopped until app resume or a failed add-car flow starts it again, and
 * disappearing or disposal stops it.
 */
#nullable enable

using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Common;
using Galralio.Core.Models.RestResponses.Services;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Network;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Garage.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Garage
{
    public class MyCarsOnboardingViewModel : BasePageViewModel<MyCarOnboardingNavigationParameter>
    {
        /// <summary>
        /// Passed as debounceMs to every command and also returned as a Task.Delay after each slide
        /// change, so a transition has finished before the next one can start.
        /// </summary>
        private const int OnboardingTransitionDurationMs = 500;
        private const int OnboardingShowInSeconds = 5;

        private readonly ICommonManager _commonManager;
        private readonly INetworkService _networkService;
        private readonly IObservable<bool> _enableObservable;
        private readonly ReactiveCommand<Unit, Unit> _timerChangedValueCommand;

        private IDisposable? _timerSubscription;

        private bool _carAddedAtLeastOnce;
        private bool _isBack;

        public MyCarsOnboardingViewModel(ICommonManager commonManager, INetworkService networkService)
        {
            _commonManager = commonManager;
            _networkService = networkService;

            IsMyAutoOnboardingScreenAB =
#pragma warning disable CS0618 // Тип или член устарел
                SettingsService.UserInfo.FeatureToggle("my_auto_onboarding_screen_ab", false);
#pragma warning restore CS0618 // Тип или член устарел

            // Skip(1) drops the first emitted value, so only later resume and pause changes start
            // or stop the timer. The same observable is also passed to the Where in StartTimer.
            _enableObservable = HProvider.Shared.IsAppResumeObservable;
            _enableObservable
                .Skip(1)
                .Subscribe(HandleAppResume)
                .DisposeWith(SubscriptionDisposables);

            PreviousOnboardingCommand = this.CreateCommandFromTask(OnPreviousOnboarding, debounceMs: OnboardingTransitionDurationMs);
            NextOnboardingCommand = this.CreateCommandFromTask(OnNextOnboarding, debounceMs: OnboardingTransitionDurationMs);
            AddMyCarCommand = this.CreateCommandFromTask<string>(AddMyCarAsync, debounceMs: OnboardingTransitionDurationMs);
            ShowMyCarsCommand = this.CreateCommandFromTask(ShowMyCarsPage, debounceMs: OnboardingTransitionDurationMs);

            // Timer ticks invoke this debounced command instead of changing the slide directly, so
            // they share the transition spacing with manual taps.
            _timerChangedValueCommand = DebounceReactiveCommand.CreateFromTask(OnTimerChangedValue, debounceMs: OnboardingTransitionDurationMs);

            // Slides load only on the first appearance, so coming back to the page keeps the
            // current slide and index.
            IsFirstAppearingObservable
                .Where(o => o)
                .SubscribeAsync(async _ => await LoadOnboardingAsync())
                .DisposeWith(SubscriptionDisposables);
        }

        public ICommand AddMyCarCommand { get; }
        public ICommand PreviousOnboardingCommand { get; }
        public ICommand NextOnboardingCommand { get; }
        public ICommand ShowMyCarsCommand { get; }

        [Reactive] public bool IsMyAutoOnboardingScreenAB { get; set; }
        [Reactive] public OnboardingItem[]? Onboardings { get; private set; }
        [Reactive] public OnboardingItem? CurrentOnboarding { get; private set; }
        [Reactive] public bool IsOnboarding { get; private set; }
        [Reactive] public int CurrentOnboardingIndex { get; private set; }

        public override void Prepare(MyCarOnboardingNavigationParameter parameter)
        {
            // Both flags are read later by AddMyCarAsync and ShowMyCarsPage.
            _carAddedAtLeastOnce = parameter.CarAddedAtLeastOnce;
            _isBack = parameter.IsBack;
        }

        public override void ViewDisappearing()
        {
            StopTimer();
            base.ViewDisappearing();
        }

        protected override void Dispose(bool isDisposing)
        {
            StopTimer();
            base.Dispose(isDisposing);
        }

        private void HandleAppResume(bool isAppResume)
        {
            if (isAppResume)
            {
                StartTimer();
            }
            else
            {
                StopTimer();
            }
        }

        private async Task LoadOnboardingAsync()
        {
            var resources = await _commonManager.GetResourcesAsync(new[] { "onboarding_my_auto" });
            // If the result is not a JsonElement, Onboardings is not assigned. On first load it
            // stays null, so IsOnboarding becomes false and no timer starts.
            if (resources is JsonElement json)
            {
                var response = JsonSerializer.Deserialize<OnboardingResponse>(json);
                Onboardings = response?.OnboardingMyAuto?.Select(b => new OnboardingItem(b)).ToArray() ?? Array.Empty<OnboardingItem>();
            }

            IsOnboarding = Onboardings.IsNotNullOrEmpty();
            var first = Onboardings?.FirstOrDefault();
            if (IsOnboarding && first is not null)
            {
                CurrentOnboarding = first;
                // ShowOnboarding already restarts the timer, and the StartTimer call after it
                // replaces that subscription, so only one interval remains.
                ShowOnboarding(CurrentOnboardingIndex);
                StartTimer();
            }
        }

        private void StartTimer()
        {
            if (_enableObservable is null) return;

            // The old interval is disposed first so that only one is ever ticking. The new
            // subscription is also added to SubscriptionDisposables, so disposing the page
            // releases it.
            _timerSubscription?.Dispose();
            _timerSubscription = null;

            _timerSubscription = Observable
                .Interval(TimeSpan.FromSeconds(OnboardingShowInSeconds))
                .ToSignal()
                .SubscribeOn(RxApp.TaskpoolScheduler)
                .ObserveOn(RxApp.TaskpoolScheduler)
                .Where(_enableObservable, true)
                .InvokeCommand(_timerChangedValueCommand)
                .DisposeWith(SubscriptionDisposables);
        }

        private void StopTimer()
        {
            _timerSubscription?.Dispose();
            _timerSubscription = null;
        }

        private Task OnTimerChangedValue()
        {
            // Interval ticks arrive on the task pool, so the body switches to the main thread
            // before it reads CurrentOnboarding and executes a command.
            return HProvider.Shared.InvokeOnMainThreadAsync(() =>
            {
                if (CurrentOnboarding is null)
                {
                    return Task.CompletedTask;
                }

                NextOnboardingCommand.Execute(null);

                return Task.CompletedTask;
            });
        }

        private void ShowOnboarding(int index)
        {
            if (Onboardings.IsNullOrEmpty())
            {
                return;
            }

            // Clamps only the upper end: with 3 slides, an index of 5 becomes 2. No caller passes
            // a negative index.
            CurrentOnboardingIndex = Math.Min(index, Onboardings!.Count() - 1);

            StopTimer();
            // The timer is stopped before the swap and restarted after it, so a tick that arrives
            // right after a manual change does not skip the new slide.
            CurrentOnboarding = Onboardings[CurrentOnboardingIndex];
            StartTimer();
        }

        private Task OnNextOnboarding()
        {
            StopTimer();

            // If Onboardings is null, the lifted comparison is false and the else branch runs.
            // With 3 slides at index 2, 2 < 2 is false, so the timer stays stopped on the last
            // slide.
            if (CurrentOnboardingIndex < Onboardings?.Count() - 1)
            {
                ShowOnboarding(CurrentOnboardingIndex + 1);
            }
            else
            {
                StopTimer();
            }

            return Task.Delay(OnboardingTransitionDurationMs);
        }

        private Task OnPreviousOnboarding()
        {
            // At index 0 this re-shows slide 0, which still restarts the timer.
            ShowOnboarding(CurrentOnboardingIndex > 0
                ? CurrentOnboardingIndex - 1
                : CurrentOnboardingIndex);

            return Task.Delay(OnboardingTransitionDurationMs);
        }

        private async Task AddMyCarAsync(string type)
        {
            // When the device is offline the method returns without sending the event or changing
            // the timer.
            if (!await _networkService.CheckConnection())
            {
                return;
            }

            ClickstreamProvider.Instance.Send(
                new LorvitraMyAutoAddCarV1("my_auto_onboarding", type));

#pragma warning disable CS0618 // Тип или член устарел
            var isSuccess = await NavigationManager.ShowAddMyCarSelectionPageAsync(_carAddedAtLeastOnce);
#pragma warning restore CS0618 // Тип или член устарел
            // Any result other than true restarts the timer, so the carousel keeps advancing after
            // a cancelled selection.
            if (isSuccess == true)
            {
                if (_isBack)
                {
                    await NavigationManager.InsertPageAsync<MyCarsPageViewModel>(this);
                }
            }
            else
            {
                StartTimer();
            }
        }

        private async Task ShowMyCarsPage()
        {
            // With the back flag set, the my-cars page is opened first. In every case the page
            // then closes itself.
            if (_isBack)
            {
                await NavigationManager.ShowMyCarsPageAsync(null);
            }
            CloseCommand.InvokeCommand();
        }
    }
}
