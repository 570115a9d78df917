/*
 * An AbsoluteLayout that stacks overlay views above a shared dimming layer, slides or fades them
 * in and out, and can remove them once hidden. Show finds or adds the overlay and runs the show
 * animation, while Hide hides the keyboard, runs the hide animation, removes the overlay if
 * RemoveOnHide is set, raises OverlayHidden and disposes its view model. The dimming layer catches
 * touches while overlays are up and is reset when none is shown; a tap on it hides the topmost
 * shown overlay. Child measure changes trigger a throttled relayout only between OnAppearing and
 * OnDisappearing, which create and dispose the subject that feeds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Subjects;
using System.Reflection;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Galralio.Common.Helpers;
using Galralio.Core.Common;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Services.Platform;
using Galralio.Core.Views.Base;
using ReactiveUI;
using Serilog;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.Forms;
using Xamarin.Essentials;
using Galralio.Core.Common.Reactive;

namespace Galralio.Views.Base.Overlay
{
    public partial class OverlayHolderLayout : AbsoluteLayout
    {
        private const double OverlayBackgroundShowOpacity = 1;
        private const uint OverlayFromBottomShowAnimationLength = 400;
        private const uint OverlayHideAnimationLength = 400;
        private const uint OverlayFromCenterShowAnimationLength = 250;
        
        /// <summary>
        /// Show and hide of the same animation type use the same name.
        /// </summary>
        private readonly string _overlayFromBottomAnimationName;
        private readonly string _overlayFromCenterAnimationName;
        private readonly IKeyboardHelper _keyboardHelper;
        private readonly View _overlayBackgroundLayer;

        /// <summary>
        /// Created in OnAppearing and nulled in OnDisappearing; while null, child measure
        /// invalidations are dropped.
        /// </summary>
        private Subject<Unit> _childInvalidatedSubject;

        /// <summary>
        /// When true, adding a child does not invalidate the layout.
        /// </summary>
        private bool _preventInvalidateLayout;
        /// <summary>
        /// Largest height allocated so far; OnSizeAllocated never lowers it.
        /// </summary>
        private double _height;

        public event EventHandler OverlayHidden;

        public OverlayHolderLayout()
        {
            _overlayFromBottomAnimationName =
                $"{nameof(OverlayHolderLayout)}{nameof(Animation)}{ShowAnimationType.FromBottom}";
            _overlayFromCenterAnimationName =
                $"{nameof(OverlayHolderLayout)}{nameof(Animation)}{ShowAnimationType.FromCenter}";
            // Resolved from the static container, so the container must be built before this
            // layout is constructed.
            _keyboardHelper = BaseCompositionRoot.Container.Resolve<IKeyboardHelper>();
            // The layout itself ignores touches so they reach content beneath, but
            // CascadeInputTransparent false lets children such as the dimming layer and overlays
            // still receive input.
            InputTransparent = true;
            CascadeInputTransparent = false;
            // Starts invisible and touch-through; BlockMainLayout turns on touch catching, the
            // bottom show animation fades it to 1, and ReleaseOverlayBlock resets both.
            _overlayBackgroundLayer = new BoxView
            {
                InputTransparent = true,
                Opacity = 0,
                BackgroundColor = CoreColors.BgBaseBlackout
            };
            // Hides the last shown overlay in child order, which is the most recently added one,
            // and runs on the main thread through a debounced command.
            var backgroundLayerTapGesture = new TapGestureRecognizer
            {
                Command = DebounceReactiveCommand.CreateFromTask(async () =>
                    await Device.InvokeOnMainThreadAsync(async () =>
                    {
                        var overlayForHide = OverlayStack?.LastOrDefault(o => o.IsShown());
                        if (overlayForHide != null)
                            await Hide(overlayForHide);
                    }))
            };
            _overlayBackgroundLayer.GestureRecognizers.Add(backgroundLayerTapGesture);
            // Added first so it sits beneath every overlay; proportional height 1 fills the
            // layout, while width is fixed to the display width read here.
            Children.Add(_overlayBackgroundLayer, new Rectangle(0, 0, DisplayHelper.Width, 1),
                AbsoluteLayoutFlags.HeightProportional);
        }

        /// <summary>
        /// Children are in insertion order, so the last overlay is the topmost one.
        /// </summary>
        public IEnumerable<IBaseOverlay> OverlayStack => Children?.OfType<IBaseOverlay>();

        public bool HasShownOverlays => OverlayStack?.Any(o => o.IsShown()) ?? false;

        /// <summary>
        /// True when fewer than two overlays are shown or hiding, meaning the one being hidden is
        /// the last one up. Example: with two shown, hiding one gives one Hiding plus one Shown, a
        /// count of 2, so the background stays dim.
        /// </summary>
        private bool NeedReleaseBlock =>
            OverlayStack?.Count(o => o.IsShown() || o.State == OverlayState.Hiding) < 2;

        public async Task Show(IBaseOverlay overlay)
        {
            // One overlay per concrete type: showing a second instance of a type reuses the one
            // already added and ignores the passed instance, unless that one is hidden, in which
            // case it is replaced by the passed instance.
            var availableOverlay = GetOverlayOfType(overlay);
            if (availableOverlay != null && !ReferenceEquals(availableOverlay, overlay)
                && availableOverlay.State == OverlayState.Hidden)
            {
                RemoveOverlay(availableOverlay);
                availableOverlay = null;
            }
            if (availableOverlay != null)
            {
                // An overlay of this type that is already shown is left untouched.
                if (!availableOverlay.IsShown())
                    await AnimateOverlayShow(availableOverlay);
            }
            else
            {
                AddOverlay(overlay);
                // AnimateOverlayShow takes its slide distance from the view's current Height.
                await Task.Delay(50);
                await AnimateOverlayShow(overlay);
            }
        }

        public async Task Hide<TOverlay>() where TOverlay : IBaseOverlay
        {
            // The first matching overlay in child order is hidden, and only if it is shown.
            var overlay = OverlayStack?.FirstOrDefault(o => o is TOverlay
                || typeof(TOverlay).IsAssignableFrom(o.GetType()));
            if (overlay != null && overlay.IsShown())
                await Hide(overlay);
        }

        /// <summary>
        /// On a non-shown overlay the animation is skipped, but removal, the event and view model
        /// disposal still run. The view model is cleared from the overlay before it is disposed.
        /// </summary>
        public Task Hide(IBaseOverlay overlay) => MainThread.InvokeOnMainThreadAsync(async () =>
        {
            _keyboardHelper.HideKeyboard();
            await AnimateOverlayHide(overlay);
            
            Log.Logger.Debug("overlay.RemoveOnHide = {Value}", overlay.RemoveOnHide);
            if (overlay.RemoveOnHide)
            {
                // RemoveOverlay removes every child of this overlay's exact type, not only this
                // instance.
                RemoveOverlay(overlay);
            }
            OverlayHidden?.Invoke(this, EventArgs.Empty);
            var viewModel = overlay.ViewModel;
            overlay.ViewModel = null; 
            (viewModel as IDisposable)?.Dispose();
        });

        public async Task HideOverlays()
        {
            // Snapshotted with ToList because Hide may remove children while the loop runs;
            // overlays are hidden one after another, each waiting the full hide length.
            var overlays = OverlayStack?.Where(o => o.IsShown()).ToList();
            if (overlays.IsNullOrEmpty())
                return;
            foreach (var overlay in overlays)
                await Hide(overlay);
        }

        public void OnAppearing()
        {
            _childInvalidatedSubject = new Subject<Unit>();
            // A 10 ms throttle turns a burst of measure invalidations into one relayout, which is
            // posted to the main thread.
            _childInvalidatedSubject.AsObservable().ThrottleMs(10).Subscribe(_ =>
            {
                MainThread.BeginInvokeOnMainThread(UpdateOverlaysLayoutBounds);
            });
        }

        public void OnDisappearing()
        {
            // The field is nulled before disposal, so later invalidations hit the null check
            // instead of a disposed subject.
            var childInvalidatedSubject = _childInvalidatedSubject;
            _childInvalidatedSubject = null;
            childInvalidatedSubject?.Dispose();
        }


        public void OnApplyKeyboard(double height)
        {
            // Keyboard height goes to the last child overlay whether or not it is shown.
            var lastOverlay = OverlayStack?.LastOrDefault();
            if (lastOverlay == null)
            {
                return;
            }

            lastOverlay.OnApplyKeyboard(height);
        }

        public void UpdateOverlaysLayoutBounds()
        {
            var overlays = OverlayStack?.Where(a => a.NeedMeasureInvalidatedWithChild);
            if (overlays == null) return;
            foreach (var overlay in overlays)
            {
                // This returns rather than skips, so the first flagged overlay that is not showing
                // stops the update for all later ones.
                if (!overlay.IsShowingNow())
                    return;
                var overlayView = overlay.View;
                var overlayBounds = GetOverlaySize(overlay);
                // State is checked again after measuring, and the update stops if the overlay has
                // stopped showing.
                if (!overlay.IsShowingNow())
                    return;
                // A tolerance of 2 units keeps tiny size differences from resetting bounds.
                if (Math.Abs(overlayView.Height - overlayBounds.Height) > 2)
                    SetLayoutBounds(overlayView, overlayBounds);
                // A fully shown bottom overlay sits at TranslationY of minus its height. Example:
                // height grows from 300 to 340 while TranslationY stays -300, a gap of 40, so a
                // 100 ms show animation moves it to -340.
                if (Math.Abs(Math.Abs(overlayView.TranslationY) - Math.Abs(overlayView.Height)) > 2)
                    AnimateOverlayViewShow(overlayView, overlay, 100);
            }
        }

        protected override void OnChildRemoved(Element child, int oldLogicalIndex)
        {
            if (child is IBaseOverlay overlay)
            {
                // Runs for every removal path, including RemoveOverlay, so removed overlays always
                // end Destroyed.
                overlay.View.IsVisible = false;
                overlay.Dispose();
                overlay.ChangeState(OverlayState.Destroyed);
            }

            base.OnChildRemoved(child, oldLogicalIndex);
        }

        protected override bool ShouldInvalidateOnChildAdded(View child)
        {
            if (_preventInvalidateLayout)
                return false;
            return base.ShouldInvalidateOnChildAdded(child);
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (_height > height)
                return;
            _height = height;
        }

        protected override void OnChildMeasureInvalidated()
        {
            base.OnChildMeasureInvalidated();
            // Each child measure invalidation feeds the throttled relayout set up in OnAppearing.
            _childInvalidatedSubject?.OnNext(default);
        }

        private void ReleaseOverlayBlock()
        {
            _overlayBackgroundLayer.InputTransparent = true;
            _overlayBackgroundLayer.Opacity = 0;
        }

        private async Task AnimateOverlayShow(IBaseOverlay overlay)
        {
            if(!overlay.CanShow() || overlay.IsShown())
                return;
            overlay.ChangeState(OverlayState.Showing);
            overlay.View.IsVisible = true;
            BlockMainLayout();
            // The bottom length is always passed; the FromCenter branch ignores it and uses its
            // own constant.
            AnimateOverlayViewShow(overlay.View, overlay, OverlayFromBottomShowAnimationLength);
            // Waits for the nominal length of the chosen animation so callers resume after it
            // ends; the bottom slide's finished callback sets Shown, not this wait.
            await Task.Delay((int) (overlay.Options?.ShowAnimationType == ShowAnimationType.FromCenter
                ? OverlayFromCenterShowAnimationLength
                : OverlayFromBottomShowAnimationLength));
        }

        private void AnimateOverlayViewShow(View overlayView, IBaseOverlay overlay,
            uint animationLenght)
        {
            var showAnimationType = overlay.Options?.ShowAnimationType ?? ShowAnimationType.FromBottom;
            switch (showAnimationType)
            {
                case ShowAnimationType.FromBottom:
                    // Slides TranslationY from its current value to minus the view's height.
                    var overlayStartPosition = -overlayView.Height;
                    var overlayLayoutAnimation = new Animation(
                        v => overlayView.TranslationY = v,
                        overlayView.TranslationY, overlayStartPosition,
                        Easing.CubicOut);
                    var fromOpacity = _overlayBackgroundLayer.Opacity;
                    var overlayBackgroundLayerAnimation = new Animation(
                        v => _overlayBackgroundLayer.Opacity = v,
                        fromOpacity,
                        OverlayBackgroundShowOpacity,
                        Easing.CubicOut);

                    // The slide runs over the first 75% and the background fade over the last 25%.
                    // Example: at 400 ms, the slide ends at 300 ms and the fade runs from 300 to
                    // 400 ms.
                    var hideAnimation = new Animation();
                    hideAnimation.Add(0, 0.75, overlayLayoutAnimation);
                    hideAnimation.Add(0.75, 1, overlayBackgroundLayerAnimation);

                    if (this.AnimationIsRunning(_overlayFromBottomAnimationName))
                        this.AbortAnimation(_overlayFromBottomAnimationName);

                    hideAnimation?.Commit(overlayView, _overlayFromBottomAnimationName, 16,
                        animationLenght,
                        finished: (d1, wasCancelled) =>
                        {
                            // A cancelled slide leaves the overlay in Showing.
                            if (!wasCancelled)
                                overlay.ChangeState(OverlayState.Shown);
                        });
                    break;
                case ShowAnimationType.FromCenter:
                    overlayView.Animate(_overlayFromCenterAnimationName, value => overlayView.Opacity = value, 0, 1,
                        length: OverlayFromCenterShowAnimationLength);
                    break;
            }
        }

        private async Task AnimateOverlayHide(IBaseOverlay overlay)
        {
            if(!overlay.IsShown())
                return;
            overlay.ChangeState(OverlayState.Hiding);
            // The overlay itself is cast to View here, while the show path uses overlay.View.
            var overlayView = (View)overlay;
            var showAnimationType = overlay.Options?.ShowAnimationType ?? ShowAnimationType.FromBottom;
            switch (showAnimationType)
            {
                case ShowAnimationType.FromBottom:
                    // Moves TranslationY from its current value to plus the view's height.
                    // Example: -300 goes to 300.
                    var overlayStartPosition = overlayView.Height;
                    var overlayLayoutAnimation = new Animation(
                        v => overlayView.TranslationY = v,
                        overlayView.TranslationY, overlayStartPosition,
                        Easing.Linear);
                    var fromOpacity = _overlayBackgroundLayer.Opacity;
                    var overlayBackgroundLayerAnimation = new Animation(
                        v => _overlayBackgroundLayer.Opacity = v,
                        fromOpacity, 0, Easing.CubicIn);

                    Animation hideAnimation;
                    // If another overlay stays up, only the slide runs and the background stays
                    // dim. Otherwise the background fades between 30% and 95% of the duration, 120
                    // to 380 ms of 400.
                    if (!NeedReleaseBlock)
                    {
                        hideAnimation = new Animation();
                        hideAnimation.Add(0, 1, overlayLayoutAnimation);
                    }
                    else
                    {
                        hideAnimation = new Animation();
                        hideAnimation.Add(0.3, 0.95, overlayBackgroundLayerAnimation);
                        hideAnimation.Add(0, 1, overlayLayoutAnimation);
                    }

                    hideAnimation.Commit(overlayView, _overlayFromBottomAnimationName, 16,
                        OverlayHideAnimationLength,
                        finished: (a, wasCancelled) =>
                        {
                            if (!wasCancelled)
                                overlay.ChangeState(OverlayState.Hidden);
                            // Runs even when cancelled, and the block is released once no overlay
                            // is shown.
                            if (!HasShownOverlays)
                                ReleaseOverlayBlock();
                        });
                    break;
                case ShowAnimationType.FromCenter:
                    overlayView.Animate(_overlayFromCenterAnimationName,
                        value => overlayView.Opacity = value, 1, 0, 16, OverlayHideAnimationLength, Easing.Linear,
                        finished: (a, wasCancelled) =>
                        {
                            if (!wasCancelled)
                                overlay.ChangeState(OverlayState.Hidden);
                            if (!HasShownOverlays)
                                ReleaseOverlayBlock();
                        });
                    break;
            }

            // Waits the nominal length whether or not the animation has finished.
            await Task.Delay((int) OverlayHideAnimationLength);
        }

        private void BlockMainLayout()
        {
            // Only turns on touch catching; opacity is set by the bottom show animation, so a
            // FromCenter overlay blocks input without dimming.
            if (_overlayBackgroundLayer.InputTransparent)
                _overlayBackgroundLayer.InputTransparent = false;
        }

        private void WireupOverlaySelfHide(IBaseOverlay overlay)
        {
            // Gives the overlay a delegate that hides it through this layout.
            overlay.HideRequest = () => Hide(overlay);
        }

        private void RemoveOverlay(IBaseOverlay overlay)
        {
            // Matching is by exact runtime type, and each match's pan layer is removed with it.
            var overlaysOfType = Children.Where(o => o.GetType() == overlay.GetType()).ToArray();
            if (!overlaysOfType.NotNullAndAny()) 
                return;

            foreach (var overlayOfType in overlaysOfType)
            {
                var baseOverlay = (IBaseOverlay) overlayOfType;
                if (baseOverlay?.PanLayer != null)
                {
                    Log.Logger.Debug("overlay.PanLayer is removing");
                    Children.Remove(baseOverlay.PanLayer);
                }

                Log.Logger.Debug("overlay view is removing");
                Children.Remove(overlayOfType);
            }
        }

        /// <summary>
        /// Exact runtime type match, first in child order.
        /// </summary>
        private IBaseOverlay GetOverlayOfType(IBaseOverlay overlay)
            => OverlayStack?.FirstOrDefault(o => o.GetType() == overlay.GetType());

        private async Task RemoveLastOverlay()
        {
            await Device.InvokeOnMainThreadAsync(async () =>
            {
                // This only hides the overlay; it leaves the children only if RemoveOnHide is set.
                var lastOverlay = OverlayStack?.LastOrDefault(o => o.IsShown());
                if (lastOverlay != null)
                    await Hide(lastOverlay);
            });
        }
    }
}
