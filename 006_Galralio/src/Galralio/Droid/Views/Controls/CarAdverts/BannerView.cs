/*
 * Shows a single promotional banner as a card with an image, a title, a description and an
 * optional close button. UpdateData fills the views from the first image of a banner item view
 * model, picking a light or dark image URL, and attaches the close and touch handlers. A press
 * scales the card down and a release opens the banner through the view model. Clear detaches those
 * handlers and cancels the image load, and Dispose calls Clear and drops the view model.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using Bumptech.Glide;
using Galralio.Core;
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Story.Items;
using Galralio.Droid.Extensions;
using System;
using System.Linq;
using Xamarin.Forms;
using static Galralio.Core.Common.CoreColors;
using Color = Android.Graphics.Color;

namespace Galralio.Droid.Views.Controls.CarAdverts
{
    public sealed class BannerView : FrameLayout
    {
        /// <summary>
        /// Length in milliseconds of the press and release scale animation.
        /// </summary>
        private const int AnimationDuration = 150;

        private CardView BannerCardView { get; }
        private ImageView BannerImageView { get; }
        private TextView TitleTextView { get; }
        private TextView DescriptionTextView { get; }
        private ImageView CloseButton { get;  }

        /// <summary>
        /// User theme seen by the last UpdateData; null until the first call that has an image.
        /// </summary>
        private HOSAppTheme? _appTheme;

        private Core.ViewModels.Story.Items.BannerItemViewModel _viewModel;

        public BannerView(Context context) : base(context)
        {
            // If the context is gone, the layout is not inflated and every view property stays
            // null, which is why later methods check them for null.
            if (Context.IsNotAlive())
            {
                return;
            }
            
            SetClipChildren(true);

            LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            LayoutInflater.From(Context).Inflate(Resource.Layout.banner, this, true);

            BannerCardView = FindViewById<CardView>(Resource.Id.banner);
            BannerImageView = FindViewById<ImageView>(Resource.Id.bannerImageView);

            TitleTextView = FindViewById<TextView>(Resource.Id.titleTextView);
            TitleTextView.Typeface = Typefaces.InterSemiBold;

            DescriptionTextView = FindViewById<TextView>(Resource.Id.descriptionTextView);
            DescriptionTextView.Typeface = Typefaces.InterMedium;

            CloseButton = FindViewById<ImageView>(Resource.Id.closeButton);

            SetBackgroundColor(Color.Transparent);
            SetBannerColor(BgBaseDefault.ToPlatform());
        }

        /// <summary>
        /// Exposed in dp: the getter converts the pixel padding to dp and the setter converts dp
        /// values to pixels.
        /// </summary>
        public Thickness Padding
        {
            get => new(
                PaddingLeft.PxToDp(),
                PaddingTop.PxToDp(),
                PaddingRight.PxToDp(),
                PaddingBottom.PxToDp());
            set => SetPadding(
                value.Left.DpToPx(),
                value.Top.DpToPx(),
                value.Right.DpToPx(),
                value.Bottom.DpToPx());
        }

        public void UpdateData(BannerItemViewModel item)
        {
            // Only the first image entry is used; with no images the call returns before storing
            // the item, so the previous content and view model remain.
            var banner = item.Banner.Images?.FirstOrDefault();

            if (banner == null)
            {
                return;
            }

            _viewModel = item;
            
            // Text colors are re-applied only on the first call or when the user theme differs
            // from the last one seen.
            if (!_appTheme.HasValue || _appTheme != HProvider.Shared.UserAppTheme)
            {
                _appTheme = HProvider.Shared.UserAppTheme;
                
                SetupColors();
            }

            // The dark image is used only when the theme is Dark and UrlDark is a valid URL;
            // otherwise the light Url is used, and nothing is loaded if that is not a URL either.
            var url = _appTheme.HasValue && _appTheme.Value == HOSAppTheme.Dark
                      && banner.UrlDark.IsUrl()
                ? banner.UrlDark
                : banner.Url;
            
            if (url.IsUrl())
            {
                Glide.With(BannerImageView)
                    .Load(url)
                    .Into(BannerImageView);
            }

            if (TitleTextView != null && DescriptionTextView != null)
            {
                TitleTextView.Text = banner.Title;
                // Only the first description entry is shown, or empty text when there is none.
                DescriptionTextView.Text = banner.Description?.FirstOrDefault() ?? string.Empty;
            }
            
            // A null BannerCloseButton leaves the button's current visibility unchanged.
            if (CloseButton != null && item.Banner.BannerCloseButton != null)
            {
                CloseButton.Visibility = (item.Banner.BannerCloseButton == true)
                    .ToViewStates();
            }

            if (CloseButton != null && BannerCardView != null)
            {
                CloseButton.Click += CloseClicked;
                BannerCardView.Touch += BannerTouch;
            }
        }

        public void SetBannerColor(Color color)
        {
            BannerCardView?.SetCardBackgroundColor((int)color);
        }

        /// <summary>
        /// Glide's clear call is made only when the image view's context is an AppCompatActivity
        /// whose lifecycle is at least Created.
        /// </summary>
        public void Clear()
        {
            if (BannerImageView?.Context as AndroidX.AppCompat.App.AppCompatActivity is { } activity &&
                activity.Lifecycle.CurrentState.IsAtLeast(
                    AndroidX.Lifecycle.Lifecycle.State.Created))
            {
                Glide.With(BannerImageView).Clear(BannerImageView);
            }
            
            if (CloseButton != null && BannerCardView != null)
            {
                CloseButton.Click -= CloseClicked;
                BannerCardView.Touch -= BannerTouch;
            }
        }
        
        private void CloseClicked(object sender, EventArgs e)
        {
            _viewModel?.RemoveItemAction?.Invoke(_viewModel);
        }

        /// <summary>
        /// Down shrinks the card to 95%, Up restores it and opens the banner, and Cancel restores
        /// it without opening.
        /// </summary>
        private void BannerTouch(object obj, TouchEventArgs e)
        {
            var eventAction = e?.Event?.Action;

            if (!eventAction.HasValue)
            {
                return;
            }
            
            switch (eventAction.Value)
            {
                case MotionEventActions.Up:
                    AnimateScale(1);
                    _viewModel?.OpenCommand();
                    break;
                case MotionEventActions.Down:
                    AnimateScale(0.95f);
                    break;
                case MotionEventActions.Cancel:
                    AnimateScale(1);
                    break;
            }
        }

        private void AnimateScale(float scale)
        {
            if (this.BannerCardView?.IsAlive() == true)
            {
                BannerCardView.Animate()?
                    .ScaleX(scale)
                    .ScaleY(scale)
                    .SetDuration(AnimationDuration)
                    .Start();
            }
        }

        private void SetupColors()
        {
            TitleTextView?.SetTextColor(TextPrimary.ToPlatform());
            DescriptionTextView?.SetTextColor(TextPrimary.ToPlatform());
            CloseButton?.SetColorFilter(TextSecondary.ToPlatform());
        }

        /// <summary>
        /// On explicit disposal the handlers are detached and the view model is released before the
        /// base view is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Clear();

                _viewModel = null;
            }
            
            base.Dispose(disposing);
        }
    }
}
