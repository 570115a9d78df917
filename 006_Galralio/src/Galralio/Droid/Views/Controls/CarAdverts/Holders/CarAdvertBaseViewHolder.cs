/*
 * Base view holder for car advert rows in search results. UpdateData binds a
 * SearchResultItemViewModel: it first unbinds the previous item through ResetData, then hooks the
 * row click and the item's UpdateView callback. It rebuilds the theme drawables when the user
 * theme has changed, lets subclasses recolor and refresh, then sets the row background and fades a
 * highlight view. The highlight's remaining time is written back into the item when the animation
 * pauses or ends, so a row rebound later resumes the fade where it stopped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Animation;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Views;
using AndroidX.Core.Content;
using Galralio.Core;
using Galralio.Core.Common;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.IoC.Base;
using Galralio.Core.Services.Platform;
using Galralio.Core.ViewModels.Search.Items;
using Galralio.Droid.Extensions;

namespace Galralio.Droid.Views.Controls.CarAdverts.Holders
{
    public abstract class CarAdvertBaseViewHolder : BaseViewHolder
    {
        private bool _automationIdSet;
        /// <summary>
        /// Null until the first bind, so the first UpdateData always builds the drawables. After
        /// that they are rebuilt only when HProvider.Shared.UserAppTheme changes.
        /// </summary>
        private HOSAppTheme? _appTheme;

        protected readonly ITimeService timeService;

        // ReSharper disable once InconsistentNaming
        protected Dictionary<ThemeRippleDrawable, Drawable> themeDrawables;

        public CarAdvertBaseViewHolder(View view) : base(view)
        {
            // A failed resolution throws during construction, so every holder requires
            // ITimeService to be registered in the container.
            timeService = BaseCompositionRoot.Container.Resolve<ITimeService>() ?? throw new ArgumentNullException(nameof(ITimeService) + " is not registered");

            BackgroundColorView = view.FindViewById<View>(Resource.Id.back);
            BackgroundAnimationView = view.FindViewById<View>(Resource.Id.backAnimation);
        }

        protected View BackgroundColorView { get; }
        protected View BackgroundAnimationView { get; }
        protected AnimatorSet BackgroundAnimatorSet { get; private set; }

        public SearchResultItemViewModel Item { get; private set; }

        public override void UpdateData(ISearchResultItemViewModel item)
        {
            if (item is not SearchResultItemViewModel advertItem)
                throw new NotSupportedException($"{nameof(CarAdvertBaseViewHolder)}.{nameof(UpdateData)} supported only {nameof(SearchResultItemViewModel)} item!");

            // Automation ids are set once per holder instance, from the first item bound, not for
            // each later item.
            if (_automationIdSet == false)
            {
                SetAutomationId(advertItem);
                _automationIdSet = true;
            }

            // Must run before Item is replaced. Pausing the running animation lets AnimationPaused
            // save the remaining time into the outgoing item, and detaching the click handler
            // keeps the subscription below from being doubled.
            ResetData();

            Item = advertItem;
            ItemView.Click += ItemClicked;
            // Lets the view model ask this holder to redraw. ResetData and Dispose clear it again,
            // so a recycled holder stops reacting to its old item.
            advertItem.UpdateView = UpdateView;

            // Обновление цветов для разных тем
            if (_appTheme != HProvider.Shared.UserAppTheme)
            {
                _appTheme = HProvider.Shared.UserAppTheme;
                SetupColors();
            }

            var isDark = _appTheme == HOSAppTheme.Dark;

            // Обновление drawable
            UpdateColors(isDark);
            // Subclasses receive themeDrawables here and apply the entries they need.
            UpdateDrawables(themeDrawables);

            UpdateView();

            BackgroundColorView.SetBackgroundColor(ConstUtils.GetBackgroundColor(advertItem).ToPlatform());
            AnimateBackground();
        }

        public override void ResetData()
        {
            ResetBackgroundAnimation();

            if (Item != null)
            {
                Item.UpdateView = null;
                Item = null;
            }

            ItemView.Click -= ItemClicked;
        }

        public virtual void ItemClicked(object sender, System.EventArgs ev)
        {
            Item?.OpenAd();
        }

        public virtual void UpdateView()
        {
        }

        public virtual void SetAutomationId(SearchResultItemViewModel item)
        {
        }

        public virtual void OnParentMeasure(ViewGroup parent)
        {
        }

        protected virtual void UpdateColors(bool isDark)
        {
            BackgroundAnimationView.SetBackgroundColor(CoreColors.BgBaseSuccess.ToPlatform());
        }

        protected virtual void UpdateDrawables(Dictionary<ThemeRippleDrawable, Drawable> drawables)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (Item != null)
            {
                Item.UpdateView = null;
                Item = null;
            }

            base.Dispose(disposing);
        }

        private void SetupColors()
        {
            var context = ItemView.Context;
            var isDark = _appTheme == HOSAppTheme.Dark;
            var defaultStyleId = isDark ? Resource.Style.Dark : Resource.Style.Light;
            // The drawables below are resolved against this Dark or Light theme wrapper.
            using var theme = new ContextThemeWrapper(context, defaultStyleId).Theme;
            var attributes = new[]
            {
                Resource.Attribute.checkBoxButtonStyle,
                Resource.Attribute.filledViewStyle,
                Resource.Attribute.iconButtonStyle
            };

            using var typedArray = context.Theme.ObtainStyledAttributes(Resource.Style.Light, attributes);

            // themeDrawables is replaced as a whole. Each attribute becomes a ThemeRippleDrawable
            // key through GetRippleDrawableType, and its drawable resource id is read at the
            // attribute's index in the styled array, or 0 when undefined.
            themeDrawables = attributes
                .ToDictionary(GetRippleDrawableType, a => context.Resources.GetDrawable(typedArray.GetResourceId(Array.IndexOf(attributes, a), 0), theme));

            // Для меню
            var filledButtonStyleId = isDark ? Resource.Color.ripple_filled_dark : Resource.Color.ripple_filled_light;

            var filledButtonDrawable = new GradientDrawable();
            filledButtonDrawable.SetShape(ShapeType.Rectangle);
            filledButtonDrawable.SetCornerRadius(12f.DpToPxF());

            // The FilledButton entry is built in code: a rectangle with 12 dp corners as content,
            // ripple colors from the theme-specific color list, and no mask.
            themeDrawables[ThemeRippleDrawable.FilledButton] =
                new RippleDrawable(
                    ContextCompat.GetColorStateList(context, filledButtonStyleId),
                    filledButtonDrawable,
                    null);

            typedArray.Recycle();
        }

        private void AnimateBackground()
        {
            // BackgroundAnimationTime holds the remaining fade in milliseconds; a value of 0 or
            // less hides the highlight.
            if (Item?.BackgroundAnimationTime > 0)
            {
                BackgroundAnimationView.Visibility = ViewStates.Visible;
                // Opacity is the remaining share of 5000 ms. For example, 2500 ms starts at alpha
                // 0.5 and fades linearly to 0 over 2500 ms.
                BackgroundAnimationView.Alpha = Item.BackgroundAnimationTime / 5000f;

                var animator = ObjectAnimator.OfFloat(BackgroundAnimationView, "alpha", 0f);
                BackgroundAnimatorSet = new AnimatorSet();
                BackgroundAnimatorSet.AnimationPause += AnimationPaused;
                BackgroundAnimatorSet.AnimationEnd += AnimationEnded;
                BackgroundAnimatorSet.Play(animator);
                BackgroundAnimatorSet.SetDuration(Item.BackgroundAnimationTime);
                BackgroundAnimatorSet.SetInterpolator(new Android.Views.Animations.LinearInterpolator());
                BackgroundAnimatorSet.Start();
            }
            else
            {
                BackgroundAnimationView.Visibility = ViewStates.Invisible;
            }
        }

        private void ResetBackgroundAnimation()
        {
            if (BackgroundAnimatorSet != null)
            {
                // Pausing before the handlers are removed lets AnimationPaused record the
                // remaining time.
                BackgroundAnimatorSet.Pause();
                BackgroundAnimatorSet.AnimationPause -= AnimationPaused;
                BackgroundAnimatorSet.AnimationEnd -= AnimationEnded;
                BackgroundAnimatorSet = null;
            }
        }

        private void AnimationPaused(object sender, System.EventArgs ev)
        {
            // Reverses the mapping in AnimateBackground. Pausing at alpha 0.2 stores 1000 ms,
            // which the next bind turns back into a starting alpha of 0.2.
            Item.BackgroundAnimationTime = (int) (5000f * BackgroundAnimationView.Alpha);
            BackgroundAnimationView.Visibility = ViewStates.Invisible;
        }

        private void AnimationEnded(object sender, System.EventArgs ev)
        {
            // A finished fade stores 0, so the item is not highlighted again on later binds.
            Item.BackgroundAnimationTime = 0;
            BackgroundAnimationView.Visibility = ViewStates.Invisible;
        }

        private static ThemeRippleDrawable GetRippleDrawableType(int id)
        {
            // Any id added to the attributes array in SetupColors without a matching case here
            // throws while the dictionary is built.
            return id switch
            {
                Resource.Attribute.checkBoxButtonStyle => ThemeRippleDrawable.CheckBoxButton,
                Resource.Attribute.filledViewStyle => ThemeRippleDrawable.FilledView,
                Resource.Attribute.iconButtonStyle => ThemeRippleDrawable.IconButton,
                _ => throw new NotImplementedException("Update 'attributes' array above")
            };
        }
    }
}
