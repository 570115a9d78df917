/*
 * Drives one group of story slides: it holds one StoryItemViewModel per image, tracks which slide
 * is on screen and fills a progress bar from a 100 ms timer. Each tick, run on the main thread,
 * raises the current slide's Progress; reaching 1 fires the slide's next command, which moves to
 * the following slide or, after the last one, hands off to the next-group callback. Going back
 * from the first slide hands off to the previous-group callback instead. OnAppearing starts the
 * timer and OnDisappearing stops it, while pausing freezes progress without stopping ticks.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.Services.InAppCommunications;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Story.Items
{
    public class StoryGroupViewModel : BaseViewModel
    {
        private const int TimerIntervalInMilliseconds = 100;
        /// <summary>
        /// Ticks per second at the 100 ms interval; dividing by it turns the tick count into
        /// seconds when progress is computed.
        /// </summary>
        private const int ProgressDivider = 10;

        private readonly IObservable<bool> _enableObservable;
        private readonly Func<Task> _onNextGroup;
        private readonly Func<Task> _onPreviousGroup;
        private readonly Func<StoryGroupViewModel, StoryItemViewModel, Task> _onShowInfo;
        private readonly IInAppCommunicationsService _inAppCommunicationsService;

        /// <summary>
        /// Index into Items of the slide on screen; SetStory reads it, so change it before calling
        /// SetStory.
        /// </summary>
        private int _itemIndex;
        private IDisposable _timerSubscription;
        [Reactive]
        public StoryItemViewModel CurrentItem { get; private set; }
        [Reactive]
        public StatusBarStyle StatusBarStyle { get; private set; }
        [Reactive]
        public Color CloseColor { get; private set; }
        [Reactive]
        public bool IsDarkCloseColor { get; private set; }

        public InAppCommunicationModel Model { get; }
        public StoryItemViewModel[] Items { get; }
        public double TimerCounter { get; private set; }
        public bool IsPaused { get; private set; }


        public ReactiveCommand<Unit, Unit> TimerChangedValueCommand { get; }
        public ReactiveCommand<Unit, Unit> ForceCloseCommand { get; }
        public ICommand LongPressCommand { get; }
        public ICommand PreviousStoryCommand { get; }
        public ICommand NextStoryCommand { get; }

        public StoryGroupViewModel(
            InAppCommunicationModel model,
            IInAppCommunicationsService inAppCommunicationsService,
            Func<StoryGroupViewModel, StoryItemViewModel, Task> onShowInfo,
            Func<Task> onNextGroup,
            Func<Task> onPreviousGroup,
            Func<Task> onClose)
        {
            _inAppCommunicationsService = inAppCommunicationsService;
            _onShowInfo = onShowInfo;
            _onNextGroup = onNextGroup;
            _onPreviousGroup = onPreviousGroup;
            _enableObservable = HProvider.Shared.IsAppResumeObservable;

            TimerChangedValueCommand = DebounceReactiveCommand.CreateFromTask(OnTimerChangedValue);
            ForceCloseCommand = this.CreateCommandFromTask(onClose);
            LongPressCommand = this.CreateCommandFromAction(Pause);
            
            PreviousStoryCommand = this.CreateCommandFromTask(PreviousStory);
            NextStoryCommand = this.CreateCommandFromTask(NextStoryAsync);

            Model = model;

            // Without images the constructor returns early, leaving Items and CurrentItem null and
            // no slide selected.
            if (model.Images == null)
            {
                return;
            }

            // Each slide's commands call back into this group, so taps on any slide move through
            // the whole group.
            Items = model.Images
                .Select(image => new StoryItemViewModel(
                    image,
                    PreviousStory,
                    NextStoryAsync,
                    ShowStoryInfoAsync)
                ).ToArray();

            SetStory();
        }

        public void OnAppearing()
        {
            _inAppCommunicationsService.SetViewed(Model, false);

            ClickstreamProvider.Instance.Send(
                new LorvitraStoriesPageViewV3(
                    storyId: CurrentItem.Model.Id,
                    sliceId: CurrentItem.Model.Id,
                    page: "stories"));

            StartTimer();
        }
        
        public void OnDisappearing()
        {
            StopTimer();

            if (CurrentItem != null)
            {
                // Clears the bar so the slide starts empty if the page appears again; StopTimer
                // has already zeroed the tick count.
                CurrentItem.Progress = 0;
            }
        }

        private void SetStory()
        {
            CurrentItem = Items[_itemIndex];
            CurrentItem.Progress = 0;
            StatusBarStyle = CurrentItem.Model.StatusBarStyle;
            CloseColor = StatusBarStyle == StatusBarStyle.Dark
                ? CoreColors.StoriesCloseButtonDarkThemeColor
                : CoreColors.StoriesCloseButtonLightThemeColor;
            IsDarkCloseColor = StatusBarStyle == StatusBarStyle.Dark;
        }
        
        private Task ShowStoryInfoAsync()
        {
            SendAnalytic("success");

            return _onShowInfo.Invoke(this, CurrentItem);
        }
        
        private async Task PreviousStory()
        {
            // On the first slide, back goes to the previous group; no analytics are sent and the
            // timer is left running.
            if (_itemIndex <= 0)
            {
                await _onPreviousGroup.Invoke();
                return;
            }

            SendAnalytic("back");

            StopTimer();

            CurrentItem.Progress = 0;
            _itemIndex--;
            TimerCounter = 0;
            SetStory();
            StartTimer();
        }
        
        private async Task NextStoryAsync()
        {
            SendAnalytic("next");

            StopTimer();

            // Fills the current bar before leaving it, so a skipped slide shows as viewed.
            CurrentItem.Progress = 1;

            // With three images, indices 0 and 1 advance; at 2 the check fails and control passes
            // to the next group. A null Images makes the lifted comparison false, so it also goes
            // to the next group.
            if (_itemIndex < Model.Images?.Length - 1)
            {
                _itemIndex++;
                TimerCounter = 0;
                SetStory();
                StartTimer();
                return;
            }

            await _onNextGroup.Invoke();
        }

        private void SendAnalytic(string key)
        {
            ClickstreamProvider.Instance.Send(
                new LorvitraStoriesPageActionV3(
                    key: key,
                    storyId: CurrentItem.Model.Id,
                    sliceId: Model.Id,
                    page: "stories"));
        }
        
        public void Pause()
        {
            IsPaused = true;
        }
        
        public void Unpause()
        {
            IsPaused = false;
        }

        private void StartTimer()
        {
            // When the app-resume observable is absent, no timer runs and slides change only by
            // taps.
            if (_enableObservable is null)
            {
                return;
            }

            // Dropping any earlier subscription keeps repeated starts from stacking timers.
            _timerSubscription?.Dispose();

            var unit = Observable
                .Interval(TimeSpan.FromMilliseconds(TimerIntervalInMilliseconds))
                .ToSignal()
                .SubscribeOn(RxApp.TaskpoolScheduler)
                .ObserveOn(RxApp.TaskpoolScheduler);

            // Ticks are gated by _enableObservable, and the subscription is also added to
            // SubscriptionDisposables so it is released with the view model.
            _timerSubscription = unit.Where(_enableObservable)
                .InvokeCommand(TimerChangedValueCommand)
                .DisposeWith(SubscriptionDisposables);
        }

        private void StopTimer()
        {
            _timerSubscription?.Dispose();
            _timerSubscription = null;
            TimerCounter = 0;
        }

        private Task OnTimerChangedValue()
        {
            return HProvider.Shared.InvokeOnMainThreadAsync(() =>
            {
                // While paused, ticks still arrive but the counter stays put, so progress freezes
                // where it was.
                if (IsPaused)
                {
                    return Task.CompletedTask;
                }

                TimerCounter++;

                // Example: with ShowImageSeconds of 5, each tick adds 1/50, so after 50 ticks of
                // 100 ms, five seconds, Progress reaches 1.
                CurrentItem.Progress = TimerCounter / Model.ShowImageSeconds / ProgressDivider;

                if (CurrentItem.Progress >= 1)
                {
                    // The slide's command ends in NextStoryAsync, which stops this timer and
                    // resets the counter before moving on.
                    CurrentItem?.NextStoryCommand.Execute(null);
                }

                return Task.CompletedTask;
            });
        }
    }
}
