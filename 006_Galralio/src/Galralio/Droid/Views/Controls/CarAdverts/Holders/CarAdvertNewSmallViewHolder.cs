/*
 * Binds one search-result advert to the compact list cell. It extends the shared advert holder
 * with a photo, date badge, blocked overlay, price-change arrow, favourite status marker and
 * editing checkbox. UpdateData fills text and images from a SearchResultItemViewModel, and
 * UpdateView refreshes state that can change on the item, such as the favourite marker and checked
 * state. Editing mode slides the cell content right and reveals the checkbox. Taps on the cell or
 * photo then toggle the checkbox, whose handler writes back to Item.IsChecked. A pre-draw listener
 * keeps AutotekaImageView and the photo card's cut-out aligned with the title on every frame.
 */
using System;
using System.Collections.Generic;
using Android.Animation;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.View;
using AndroidX.Core.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Load.Resource.Drawable;
using Bumptech.Glide.Request;
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.ViewModels.Search.Items;
using Galralio.Droid.Extensions;

namespace Galralio.Droid.Views.Controls.CarAdverts.Holders
{
    public class CarAdvertNewSmallViewHolder : CarAdvertNewViewHolder, ICarAdvertEditingViewHolder
    {
        /// <summary>
        /// Shared by every photo load; default_car_photo_small is shown while Glide loads the
        /// image.
        /// </summary>
        private readonly RequestOptions _glideRequestOptions;
        /// <summary>
        /// Backing state for IsEditing; only SetIsEditing writes it.
        /// </summary>
        private bool _isEditing;

        public CarAdvertNewSmallViewHolder(View view) : base(view)
        {
            _glideRequestOptions = new RequestOptions()
                .Placeholder(Resource.Drawable.default_car_photo_small);

            PhotoImageView = view.FindViewById<ImageView>(Resource.Id.photoImageView);
            BlockedView = view.FindViewById(Resource.Id.blockedView);
            BlockedTextView = view.FindViewById<TextView>(Resource.Id.blockedTextView);
            BlockedButton = view.FindViewById<Button>(Resource.Id.blockedButton);
            DateTextView = view.FindViewById<TextView>(Resource.Id.dateTextView);
            PhotoCardView = view.FindViewById<AutotekaMaskLayout>(Resource.Id.photoCardView);
            PriceDiffImageView = view.FindViewById<ImageView>(Resource.Id.priceDiffImageView);

            DateTextView.Typeface = Typefaces.InterMedium;
            TitleTextView.Typeface = Typefaces.InterMedium;
            PriceTextView.Typeface = Typefaces.InterBold;
            PriceDiffTextView.Typeface = Typefaces.InterMedium;
            CommonInfoTextView.Typeface = Typefaces.InterMedium;
            LocationTextView.Typeface = Typefaces.InterMedium;
            BlockedTextView.Typeface = Typefaces.InterMedium;
            BlockedButton.Typeface = Typefaces.InterMedium;
            BeforePublishingTextView.Typeface = Typefaces.InterMedium;

            DateTextView.SetTextColor(CoreColors.ConstantWhite.ToPlatform());
            PhotoImageView.Click += PhotoClicked;

            BlockedButton.Text = "Подключить тариф";
            BlockedButton.Click += BlockedButtonClicked;

            // Runs RepositionAutotekaMask before every draw of the cell, so the icon and mask
            // follow the title after any layout change. Removed again in Dispose.
            ItemView.ViewTreeObserver.PreDraw += ViewTreeObserverPreDraw;

            EditingContainerView = view.FindViewById(Resource.Id.editingContainerView);
            EditingCheckBox = view.FindViewById<CheckBox>(Resource.Id.editingCheckBox);
            EditingCheckBox.CheckedChange += CheckedChange;
            // This goes through the non-animated path, which always applies. The background
            // therefore starts at 0 and the editing container at -48 dp.
            IsEditing = false;

            FavoritesTriangleImageView = view.FindViewById<ImageView>(Resource.Id.favoriteTriangleImageView);
            FavoritesStatusImageView = view.FindViewById<ImageView>(Resource.Id.favoriteStatusImageView);

            ImageViewCompat.SetImageTintList(FavoritesStatusImageView,
                ColorStateList.ValueOf(CoreColors.ConstantWhite.ToPlatform()));

            // At level 1 the ScaleDrawable shrinks the icon by nearly the full 0.17 factor; at
            // level 0 it would draw nothing. The InsetDrawable then adds 10 dp of padding on every
            // side.
            var buttonDrawable =
                ContextCompat.GetDrawable(view.Context, Resource.Drawable.ic_favorite_add_list);
            buttonDrawable = new ScaleDrawable(buttonDrawable, GravityFlags.Center, 0.17f, 0.17f);
            buttonDrawable = new InsetDrawable(buttonDrawable, 10f.DpToPx());
            buttonDrawable.SetLevel(1);
            FavoritesButton.SetButtonDrawable(buttonDrawable);
        }

        protected ImageView PhotoImageView { get; }
        protected View BlockedView { get; }
        protected TextView BlockedTextView { get; }
        protected Button BlockedButton { get; }
        protected TextView DateTextView { get; }
        protected AutotekaMaskLayout PhotoCardView { get; }
        protected ImageView PriceDiffImageView { get; }
        protected View EditingContainerView { get; }
        protected CheckBox EditingCheckBox { get; }
        protected ImageView FavoritesTriangleImageView { get; }
        protected ImageView FavoritesStatusImageView { get; }

        public bool IsEditing
        {
            get => _isEditing;
            set => SetIsEditing(value, false);
        }

        /// <summary>
        /// Non-animated calls always reposition the views, even when the value is unchanged, so the
        /// constructor can force the layout. Animated calls with no change return early, so a
        /// running animation is not restarted.
        /// </summary>
        public void SetIsEditing(bool value, bool animated)
        {
            if (animated && _isEditing == value)
            {
                return;
            }

            _isEditing = value;

            // With editing on, the background content moves 48 dp right and the editing container
            // moves from -48 dp to 0. With editing off, both moves are reversed.
            var translationX = (value ? 48f : 0f).DpToPxF();
            var editingTranslationX = (value ? 0f : -48f).DpToPxF();

            if (animated)
            {
                // Both views animate translationX together over 200 ms with a decelerating curve,
                // starting from wherever they currently are.
                var backgroundTranslation = ObjectAnimator.OfFloat(BackgroundColorView, "translationX", translationX);
                var editingTranslation = ObjectAnimator.OfFloat(EditingContainerView, "translationX", editingTranslationX);
                var animator = new AnimatorSet();
                animator.PlayTogether(backgroundTranslation, editingTranslation);
                animator.SetDuration(200L);
                animator.SetInterpolator(new DecelerateInterpolator());
                animator.Start();
            }
            else
            {
                BackgroundColorView.TranslationX = translationX;
                EditingContainerView.TranslationX = editingTranslationX;
            }
        }

        /// <summary>
        /// Applies this layout's palette after the base colours. The damaged badge gets a danger
        /// background tint and a danger image tint.
        /// </summary>
        protected override void UpdateColors(bool isDark)
        {
            base.UpdateColors(isDark);

            ViewCompat.SetBackgroundTintList(DamagedView,
                ColorStateList.ValueOf(CoreColors.BgBaseDanger.ToPlatform()));

            ImageViewCompat.SetImageTintList(DamagedView as ImageView,
                ColorStateList.ValueOf(CoreColors.TextDanger.ToPlatform()));

            ViewCompat.SetBackgroundTintList(DateTextView,
                ColorStateList.ValueOf(CoreColors.BgBaseBlackout.ToPlatform()));

            BlockedView.SetBackgroundColor(CoreColors.BgBaseDefault.ToPlatform());
            BlockedTextView.SetTextColor(CoreColors.TextSecondary.ToPlatform());

            ViewCompat.SetBackgroundTintList(BlockedButton,
                ColorStateList.ValueOf(CoreColors.BgControlDefault.ToPlatform()));

            BlockedButton.SetTextColor(CoreColors.TextPrimary.ToPlatform());
            EditingContainerView.SetBackgroundColor(CoreColors.BgBasePage.ToPlatform());

            CompoundButtonCompat.SetButtonTintList(EditingCheckBox, ColorExtensions.CheckBoxTintList);
        }

        /// <summary>
        /// Each themed ripple background is looked up by its ThemeRippleDrawable key, and a missing
        /// key throws KeyNotFoundException. The -4 dp inset on the favourites button lets its
        /// ripple reach 4 dp past the button on every side.
        /// </summary>
        protected override void UpdateDrawables(Dictionary<ThemeRippleDrawable, Drawable> drawables)
        {
            base.UpdateDrawables(drawables);

            FavoritesButton.Background = new InsetDrawable(drawables[ThemeRippleDrawable.CheckBoxButton].Copy(), -4f.DpToPx());
            ActionButton.Background = drawables[ThemeRippleDrawable.IconButton].Copy();
            EditingCheckBox.Background = drawables[ThemeRippleDrawable.CheckBoxButton].Copy();
            BlockedButton.Background = drawables[ThemeRippleDrawable.FilledButton].Copy();
            PhotoImageView.Foreground = drawables[ThemeRippleDrawable.FilledView].Copy();
        }

        public override void UpdateData(ISearchResultItemViewModel item)
        {
            // Only SearchResultItemViewModel can be bound; any other implementation of the
            // interface throws.
            if (!(item is SearchResultItemViewModel ssrvm))
            {
                throw new NotSupportedException("CarAdvertBaseViewHolder.UpdateData supported only SearchResultItemViewModel item!");
            }

            // The base call runs first and sets price, badges and action-button visibility. The
            // lines below then fill the fields specific to this layout.
            base.UpdateData(ssrvm);

            Glide.With(PhotoImageView).Load(ssrvm.ImageUrl).Apply(_glideRequestOptions).Into(PhotoImageView);

            DateTextView.Text = ssrvm.LocalTimeStr;
            // JoinInfo drops null or empty parts, so Name "A" with Year 2015 gives "A, 2015". On
            // the next line the volume part is built by interpolation and is never empty. With
            // both VolumeStr and Transmission empty it is a single space and is still kept.
            TitleTextView.Text = JoinInfo(", ", new[] { ssrvm.Name, ssrvm.Year.ToString() });
            CommonInfoTextView.Text = JoinInfo(" · ", new[] { ssrvm.MileageStr, ssrvm.OwnersCountStr, $"{ssrvm.VolumeStr} {ssrvm.Transmission}" });
            LocationTextView.Text = JoinInfo(" · ", new[] { ssrvm.SaleDaysStr, ssrvm.Settlement, ssrvm.SellerTypeStr });

            // A zero diff hides the arrow. A positive diff shows ic_price_up and a negative one
            // shows ic_price_down.
            if (ssrvm.PriceDiff != 0)
            {
                PriceDiffImageView.Visibility = ViewStates.Visible;
                PriceDiffImageView.SetImageResource(ssrvm.PriceDiff > 0 ? Resource.Drawable.ic_price_up : Resource.Drawable.ic_price_down);
            }
            else
            {
                PriceDiffImageView.Visibility = ViewStates.Gone;
            }

            // When the contact type is None the icon is left as it was. The base class
            // hides the button in that case and in the blocked case.
            if (ssrvm.ContactType != AdvertContactTypes.None)
            {
                // Phone contacts get the phone icon tinted with the success colour. Every other
                // contact type except None gets the chat icon in the primary accent colour.
                var isCallType = ssrvm.ContactType == AdvertContactTypes.Phone;
                var resource = isCallType ? Resource.Drawable.ic_phone : Resource.Drawable.ic_chat_plus;
                var buttonColor = ColorStateList.ValueOf((isCallType ? CoreColors.BgControlSuccess : CoreColors.BgControlAccentPrimary)
                    .ToPlatform());

                if (ActionButton is ImageButton button)
                {
                    var buttonDrawable = ContextCompat.GetDrawable(ItemView.Context, resource);
                    // Level 1 makes the ScaleDrawable draw at all, and shrinks the icon by almost
                    // 17%.
                    buttonDrawable = new ScaleDrawable(buttonDrawable, GravityFlags.Center, 0.17f, 0.17f);
                    buttonDrawable.SetLevel(1);
                    button.SetImageDrawable(buttonDrawable);


                    ImageViewCompat.SetImageTintList(button, buttonColor);
                }
            }

            // The favourites checkbox is hidden when the advert is blocked or the item asks to
            // hide it.
            FavoritesButton.Visibility = (!ssrvm.IsBlocked && !ssrvm.IsFavoriteHidden).ToViewStates();

            // A blocked advert without Placeholder text shows no overlay.
            if (ssrvm.IsBlocked && ssrvm.Placeholder != null)
            {
                BlockedView.Visibility = ViewStates.Visible;
                BlockedTextView.Text = ssrvm.Placeholder;
            }
            else
            {
                BlockedView.Visibility = ViewStates.Gone;
            }
        }

        public override void UpdateView()
        {
            base.UpdateView();

            // The base UpdateView logs a null Item and returns; this method stops as well.
            if (Item == null)
            {
                return;
            }

            // A non-empty FavoriteStatusColor string shows the triangle tinted with that colour.
            // FavoriteType then picks the status icon.
            if (!string.IsNullOrEmpty(Item.FavoriteStatusColor))
            {
                FavoritesTriangleImageView.Visibility = ViewStates.Visible;
                ImageViewCompat.SetImageTintList(FavoritesTriangleImageView, ColorStateList.ValueOf(Item.FavoriteStatusColor.ToPlatform()));

                var favoriteDrawableId = Item.FavoriteType switch
                {
                    FavoriteType.Comment => Resource.Drawable.ic_favorite_note,
                    FavoriteType.Regular => Resource.Drawable.ic_favorite_added,
                    _ => -1,
                };

                // Types other than Comment and Regular leave the triangle visible but hide the
                // icon.
                if (favoriteDrawableId < 0)
                {
                    FavoritesStatusImageView.Visibility = ViewStates.Gone;
                }
                else
                {
                    FavoritesStatusImageView.Visibility = ViewStates.Visible;
                    FavoritesStatusImageView.SetImageResource(favoriteDrawableId);
                }
            }
            else
            {
                FavoritesTriangleImageView.Visibility = ViewStates.Gone;
                FavoritesStatusImageView.Visibility = ViewStates.Gone;
            }

            // Checked is written only when it differs, so no CheckedChange is raised for an
            // unchanged state. If the event does fire, CheckedChange finds Item.IsChecked already
            // equal and skips its write.
            if (EditingCheckBox.Checked != Item.IsChecked)
            {
                EditingCheckBox.Checked = Item.IsChecked;
            }
        }

        /// <summary>
        /// While editing, a tap on the cell only toggles the checkbox. CheckedChange then copies
        /// the new state into Item.IsChecked.
        /// </summary>
        public override void ItemClicked(object sender, EventArgs ev)
        {
            if (IsEditing)
            {
                EditingCheckBox.Checked = !EditingCheckBox.Checked;
            }
            else
            {
                base.ItemClicked(sender, ev);
            }
        }

        /// <summary>
        /// These fixed ContentDescription values are set after the base class's ones and identify
        /// each view of this cell.
        /// </summary>
        public override void SetAutomationId(SearchResultItemViewModel item)
        {
            base.SetAutomationId(item);

            ItemView.ContentDescription = "CarAdvertSmallViewCell";
            DamagedView.ContentDescription = "DamagedView";
            PhotoImageView.ContentDescription = "PhotoImageView";
            DateTextView.ContentDescription = "DateLabel";
            PriceDiffImageView.ContentDescription = "PriceDiffImageView";
            BlockedTextView.ContentDescription = "BlockedLabel";
            FavoritesTriangleImageView.ContentDescription = "FavoriteTriangleImageView";
            PriceDiffImageView.ContentDescription = "PriceDiffImageView";
        }

        /// <summary>
        /// Detaches every handler the constructor attached, before the base disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                PhotoImageView.Click -= PhotoClicked;
                BlockedButton.Click -= BlockedButtonClicked;
                ItemView.ViewTreeObserver.PreDraw -= ViewTreeObserverPreDraw;
                EditingCheckBox.CheckedChange -= CheckedChange;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Editing mode toggles selection. A blocked advert is handled as a tap on the cell.
        /// Otherwise the photo viewer opens at index 0.
        /// </summary>
        private void PhotoClicked(object sender, EventArgs ev)
        {
            if (IsEditing)
            {
                EditingCheckBox.Checked = !EditingCheckBox.Checked;
                return;
            }

            if (Item?.IsBlocked is true)
            {
                ItemClicked(sender, ev);
                return;
            }

            Item?.InvokeShowPhotos(0);
        }

        private void BlockedButtonClicked(object sender, EventArgs ev)
        {
            Item?.InvokeShowTariffs();
        }
        private void ViewTreeObserverPreDraw(object sender, ViewTreeObserver.PreDrawEventArgs ev)
        {
            RepositionAutotekaMask();
        }

        /// <summary>
        /// Copies the checkbox state into Item.IsChecked, writing only on a real change.
        /// </summary>
        private void CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs ev)
        {
            if (Item == null)
            {
                return;
            }

            if (Item.IsChecked != ev.IsChecked)
            {
                Item.IsChecked = ev.IsChecked;
            }
        }

        /// <summary>
        /// Called on every pre-draw. The title's drawing rect is converted into ItemView
        /// coordinates. The mask is then placed at x = PhotoCardView.MeasuredWidth, 1 dp above the
        /// title's top. The icon is moved to 13 dp left of the title's left edge and 4 dp below its
        /// top. Example at 2 px per dp with the title at (200, 120): the mask is at (cardWidth,
        /// 118) and the icon translation is (174, 128). A hidden icon clears the mask to null. A
        /// new PointF is built each time, but the setter ignores equal coordinates, so steady
        /// frames do not redraw the card.
        /// </summary>
        private void RepositionAutotekaMask()
        {
            var rect = new Rect();
            TitleTextView.GetDrawingRect(rect);
            (ItemView as ViewGroup).OffsetDescendantRectToMyCoords(TitleTextView, rect);

            PhotoCardView.MaskPosition = AutotekaImageView.Visibility == ViewStates.Visible
                ? new Android.Graphics.PointF(PhotoCardView.MeasuredWidth, rect.Top - 1f.DpToPxF())
                : null;
            AutotekaImageView.TranslationX = rect.Left - 13f.DpToPxF();
            AutotekaImageView.TranslationY = rect.Top + 4f.DpToPxF();
        }
    }
}
