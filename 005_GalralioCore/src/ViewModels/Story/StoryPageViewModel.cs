/*
 * Drives a story viewer made of groups, one for each in-app communication that has images. Prepare
 * builds the groups in priority order and gives each callbacks for its button action, for moving
 * to the next or previous group, and for closing. Only one group is current at a time, and page
 * visibility pauses or resumes that group. Closing the page logs an event and disposes every
 * group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.InAppCommunications;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Search.Items;
using Galralio.Core.ViewModels.Story.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Story
{
    public class StoryPageViewModel : BasePageViewModel<NavigationParameter<InAppCommunicationSelectedModel>>
    {
        /// <summary>
        /// Used both as the debounce for swipe position changes and as the delay returned after a
        /// group switch made from code.
        /// </summary>
        private const int GroupTransitionDurationMs = 500;

        private readonly IInAppCommunicationsService _inAppCommunicationsService;

        [Reactive] public List<StoryGroupViewModel> Groups { get; private set; }
        [Reactive] public StoryGroupViewModel CurrentGroup { get; private set; }
        [Reactive] public int CurrentGroupIndex { get; private set; }

        public StoryPageViewModel(IInAppCommunicationsService inAppCommunicationsService)
        {
            _inAppCommunicationsService = inAppCommunicationsService;
            // Position changes from the view are debounced, so rapid swipes settle on a single
            // ShowGroup call for the final index.
            ItemPositionChangedCommand = this.CreateCommandFromAction<int>(ShowGroup, debounceMs: GroupTransitionDurationMs);
        }

        public ICommand ItemPositionChangedCommand { get; }

        public override void Prepare(NavigationParameter<InAppCommunicationSelectedModel> parameter)
        {
            Groups = parameter
                    .Data
                    .Model
                    .Where(m => m.Images != null && m.Images.Any())
                    .OrderBy(ob => ob.Priority)
                    .Select(m => new StoryGroupViewModel(
                        m,
                        _inAppCommunicationsService,
                        OnShowInfo,
                        OnNextGroup,
                        OnPreviousGroup,
                        CloseAsync))
                    .ToList();

            // Groups are filtered and reordered, so the incoming Index can't be used directly, and
            // the selected model is looked up with == in the new list. Example: models [A without
            // images, B, C] with Index 0 leave Groups [B, C]. A is not found, FindIndex gives -1,
            // and B is shown.
            var selectedGroupIndex = Groups.FindIndex(g => g.Model == parameter.Data.Model[parameter.Data.Index]);
            if (selectedGroupIndex < 0)
            {
                selectedGroupIndex = 0;
            }
            ShowGroup(selectedGroupIndex);
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();

            CurrentGroup?.Unpause();
        }

        public override void ViewDisappearing()
        {
            base.ViewDisappearing();

            CurrentGroup?.Pause();
        }

        protected override Task CloseAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraStoriesPageActionV3("close", CurrentGroup?.CurrentItem.Model.Id, CurrentGroup?.Model.Id, "stories"));
            // The current group is notified first so it ends its appearance before every group,
            // including it, is disposed.
            CurrentGroup?.OnDisappearing();
            if (Groups != null)
            {
                foreach (var group in Groups)
                {
                    group.Dispose();
                }
            }

            return base.CloseAsync();
        }

        private void ShowGroup(int groupIndex)
        {
            // The old group is told it is disappearing before the switch; the new one is told it
            // is appearing only after CurrentGroupIndex is updated.
            CurrentGroup?.OnDisappearing();
            CurrentGroup = Groups[groupIndex];
            CurrentGroupIndex = groupIndex;
            CurrentGroup.OnAppearing();
        }

        private async Task OnShowInfo(StoryGroupViewModel group, StoryItemViewModel item)
        {
            ClickstreamProvider.Instance.Send(new LorvitraStoriesPageActionV3("target_button", CurrentGroup?.CurrentItem.Model.Id, CurrentGroup?.Model.Id, "stories"));

            switch (item.Model.StoryButtonType)
            {
                case StoryButtonType.Launcher:
                    if (!await NavigationManager.NavigateAsync(new Uri(item.Model.ButtonLink)))
                    {
                        await HProvider.Shared.LauncherOpenAsync(item.Model.ButtonLink);
                    }
                    break;
                case StoryButtonType.WebView:
                    await NavigationManager.ShowWebViewsAsync(item.Model.Title, item.Model.ButtonLink);
                    break;
                case StoryButtonType.CloseToRootAndNavigateToTab:
                    // Pages between this one and the root are removed and this page is closed.
                    // Only then is the optional link followed, so it opens from the root.
                    await NavigationManager.RemoveBetweenCurrentAndRootAsync(this);
                    await NavigationManager.CloseAsync(this);
                    if (item.Model.ButtonLink != null)
                    {
                       await NavigationManager.NavigateAsync(new Uri(item.Model.ButtonLink));
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // CloseToRootAndNavigateToTab has already closed this page, so it is left out of the
            // close-after-action rule.
            if ((item.Model.CloseAfterExecuteButtonAction == true) && item.Model.StoryButtonType != StoryButtonType.CloseToRootAndNavigateToTab)
            {
                await NavigationManager.CloseAsync(this);
            }
        }

        private Task OnNextGroup()
        {
            // Example: with 3 groups, index 1 moves to 2 and then waits 500 ms; index 2 is the
            // last group, so the page closes instead.
            if (CurrentGroupIndex < Groups.Count - 1)
            {
                ShowGroup(CurrentGroupIndex + 1);
            }
            else
            {
                return CloseAsync();
            }

            return Task.Delay(GroupTransitionDurationMs);
        }

        private Task OnPreviousGroup()
        {
            // On the first group nothing changes, but the caller still gets the 500 ms delay.
            if (CurrentGroupIndex > 0)
            {
                ShowGroup(CurrentGroupIndex - 1);
            }

            return Task.Delay(GroupTransitionDurationMs);
        }
    }
}
