/*
 * Code-behind for a story viewer page that resumes a story group when a touch completes and lets a
 * downward pan drag the group carousel to dismiss. During the drag, carousel swiping is turned
 * off, the current group is paused and the carousel follows the finger at a reduced rate. On
 * release, the close command runs if the drag went far enough, then the carousel animates back and
 * swiping and playback resume.
 */
using System.Windows.Input;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Story;
using Galralio.Core.ViewModels.Story.Items;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Story
{
    [PagePresentation(typeof(StoryPageViewModel), new string[0])]
    public partial class StoryPage
    {
        /// <summary>
        /// The carousel moves 0.3 of the finger distance, so a 100 px drag shifts it 30 px.
        /// </summary>
        private const double SwipeToCloseRatio = 0.3;
        /// <summary>
        /// Fraction of carousel height the translation must reach on release; with height 800 that
        /// is 40 px, about 134 px of finger travel.
        /// </summary>
        private const double SwipeToCloseThreshold = 0.05;
        private const double SwipeToCloseMinYOffset = 20;
        private const uint SwipeToCloseBackAnimationLength = 200;

        public StoryPage()
        {
            InitializeComponent();
        }

        private void OnTouchEffectAction(object sender, TouchStatusChangedEventArgs args)
        {
            if (sender is not BindableObject bindableObject)
            {
                return;
            }

            var touchStatus = TouchEffect.GetStatus(bindableObject);
            var storyGroupViewModel = (StoryGroupViewModel) bindableObject.BindingContext;
            // Only a completed touch resumes playback; other statuses leave the group as it is.
            if (touchStatus == TouchStatus.Completed)
            {
                storyGroupViewModel?.Unpause();
            }
        }

        private async void PanGestureRecognizer_PanUpdated(object sender, PanUpdatedEventArgs e)
        {
            if (sender is not View)
            {
                return;
            }

            var storyGroupViewModel = (StoryGroupViewModel) GroupsCarouselView.CurrentItem;
            if (storyGroupViewModel?.ForceCloseCommand is null)
            {
                return;
            }

            if (e.StatusType is GestureStatus.Completed or GestureStatus.Canceled)
            {
                // This compares the scaled translation, not the raw pan distance.
                if (GroupsCarouselView.TranslationY >= GroupsCarouselView.Height * SwipeToCloseThreshold)
                {
                    (storyGroupViewModel.ForceCloseCommand as ICommand)?.Execute(null);
                }

                // Awaited so that swiping and unpausing happen only after the carousel is back at
                // rest.
                await GroupsCarouselView.TranslateTo(0, 0, SwipeToCloseBackAnimationLength, Easing.CubicOut);
                GroupsCarouselView.IsSwipeEnabled = true;
                if (storyGroupViewModel.IsPaused)
                {
                    storyGroupViewModel.Unpause();
                }
            }
            else
            {
                // Upward drags give a negative TotalY and never pass this check.
                if (e.TotalY > SwipeToCloseMinYOffset)
                {
                    if (GroupsCarouselView.IsSwipeEnabled)
                    {
                        GroupsCarouselView.IsSwipeEnabled = false;
                    }

                    if (!storyGroupViewModel.IsPaused)
                    {
                        storyGroupViewModel.Pause();
                    }

                    GroupsCarouselView.TranslationY = e.TotalY * SwipeToCloseRatio;
                }
            }
        }
    }
}
