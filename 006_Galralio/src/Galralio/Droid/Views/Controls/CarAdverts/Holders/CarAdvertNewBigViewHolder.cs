/*
 * Binds one search result to a large car-advert card that shows a horizontal image carousel, a
 * price-change badge and a call-or-message button. The constructor sets up the views and a nested
 * image list. A scroll listener saves the carousel position into the bound item, and UpdateData
 * restores it when the holder is reused for that item again. For fake items, UpdateData registers
 * three tooltip anchors by key, and ResetData unregisters the same keys. The nested adapter passes
 * the URLs, the resource flag and the ripple to each image holder. Each image holder loads its
 * picture through Glide as soon as its Url is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Search.Items;
using Galralio.Droid.Extensions;
using Galralio.Droid.Listeners;
using Galralio.Droid.Utils;
using Java.Lang;

namespace Galralio.Droid.Views.Controls.CarAdverts.Holders
{
    /// <summary>
    /// Extends the new-style advert holder with the large-card layout.
    /// </summary>
    public class CarAdvertNewBigViewHolder : CarAdvertNewViewHolder
    {
        private readonly RecyclerView _imagesRecyclerView;
        /// <summary>
        /// Kept so the scroll listener can read the first visible image and UpdateData can scroll
        /// back to it.
        /// </summary>
        private readonly LinearLayoutManager _imagesLayoutManager;
        private readonly ImagesAdapter _imagesAdapter;
        private readonly View _separatorView;

        public CarAdvertNewBigViewHolder(View view)
            : base(view)
        {
            PriceChangedTextView = view.FindViewById<TextView>(Resource.Id.lblPriceChanged);
            PlaceholderView = view.FindViewById<View>(Resource.Id.placeholderView);

            TitleTextView.Typeface = Typefaces.InterMedium;
            PriceTextView.Typeface = Typefaces.InterBold;
            PriceDiffTextView.Typeface = Typefaces.InterMedium;
            CommonInfoTextView.Typeface = Typefaces.InterRegular;
            LocationTextView.Typeface = Typefaces.InterRegular;
            BeforePublishingTextView.Typeface = Typefaces.InterMedium;

            // The styling and the label text apply only when the damaged badge view is a TextView.
            if (DamagedView is TextView damagedTextView)
            {
                damagedTextView.Typeface = Typefaces.InterMedium;
                damagedTextView.Text = "Битый";
                damagedTextView.SetTextColor(CoreColors.ConstantWhite.ToPlatform());
            }

            PriceChangedTextView.Typeface = Typefaces.InterMedium;

            if (ActionButton is Button actionButton)
            {
                actionButton.Typeface = Typefaces.InterMedium;
            }

            var checkBoxDrawable = ContextCompat.GetDrawable(view.Context, Resource.Drawable.ic_favorite);
            // Wrapping the favorite icon in an InsetDrawable pads it by 10dp on each side inside
            // the checkbox bounds, so the icon draws smaller.
            checkBoxDrawable = new InsetDrawable(checkBoxDrawable, 10f.DpToPx());
            FavoritesButton.SetButtonDrawable(checkBoxDrawable);

            _imagesRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.imagesRecyclerView);
            _imagesRecyclerView.SetLayoutManager(_imagesLayoutManager = new LinearLayoutManager(view.Context, LinearLayout.Horizontal, false));
            _imagesRecyclerView.SetAdapter(_imagesAdapter = new ImagesAdapter(v =>
            {
                // Maps the clicked image view back to its holder so that the holder's Index is
                // passed to InvokeShowPhotos. A null Item ignores the click.
                if (_imagesRecyclerView.FindContainingViewHolder(v) is ImageViewHolder holder)
                {
                    Item?.InvokeShowPhotos(holder.Index);
                }
            }));

            // Records the first visible image and its left pixel offset. For example, if image 2
            // is partly scrolled off with Left = -120, the stored value is (2, -120), and
            // ScrollToPositionWithOffset(2, -120) later restores that view.
            var imagesRecyclerViewScrollListener = new RecyclerViewOnScrollListener(null, (dx, dy) =>
            {
                if (Item == null)
                    return;

                var firstVisibleItemPosition = _imagesLayoutManager.FindFirstVisibleItemPosition();
                // NoPosition means no image is laid out, so the saved position is left as it was.
                if (firstVisibleItemPosition == RecyclerView.NoPosition)
                    return;

                var firstItemView = _imagesLayoutManager.FindViewByPosition(firstVisibleItemPosition);
                var left = firstItemView.Left;

                Item.ImagesScrollPosition = (firstVisibleItemPosition, left);
            });
            _imagesRecyclerView.AddOnScrollListener(imagesRecyclerViewScrollListener);

            // Passes every carousel touch on to the card's ItemView and returns false, so the
            // RecyclerView still handles its own scrolling.
            var imagesRecyclerViewTouchListener = new ViewOnTouchListener((w, ev) =>
            {
                if (ev == null)
                    return false;

                // The event reaches the card unchanged only when no image is under the finger and
                // no image lies 4dp to at least one side, for example in a wide gap or past the
                // last image. Otherwise the card gets a Cancel copy with the same times and
                // coordinates, so a touch on an image does not act as a touch on the card.
                var newEv = w is RecyclerView recyclerView
                            && recyclerView.FindChildViewUnder(ev.GetX(), ev.GetY()) == null
                            && (recyclerView.FindChildViewUnder(ev.GetX() + 4f.DpToPx(), ev.GetY()) == null
                                || recyclerView.FindChildViewUnder(ev.GetX() - 4f.DpToPx(), ev.GetY()) == null)
                                ? MotionEvent.Obtain(ev)
                                : MotionEvent.Obtain(ev.DownTime, ev.EventTime, MotionEventActions.Cancel, ev.GetX(), ev.GetY(), ev.MetaState);

                ItemView.OnTouchEvent(newEv);
                return false;
            });
            _imagesRecyclerView.SetOnTouchListener(imagesRecyclerViewTouchListener);

            _separatorView = view.FindViewById<View>(Resource.Id.separatorView);
        }

        protected TextView PriceChangedTextView { get; }

        protected View PlaceholderView { get; }

        public override void UpdateData(ISearchResultItemViewModel item)
        {
            // Only SearchResultItemViewModel is accepted. Any other item type throws
            // NotSupportedException.
            if (!(item is SearchResultItemViewModel viewModel))
                throw new NotSupportedException($"{nameof(CarAdvertBaseViewHolder)}.{nameof(UpdateData)} supported only {nameof(SearchResultItemViewModel)} item!");

            base.UpdateData(viewModel);

            if (viewModel.IsFake)
            {
                // The bounds are computed inside lambdas, so they use the layout at the moment the
                // tooltip asks for them. This anchor runs horizontally from the left edge of the
                // Autoteka image to the right edge of the title text, takes its height from the
                // title, and gets 2 units of horizontal padding.
                TooltipUtils.Register("SearchTwo", () =>
                {
                    var titleBounds = TooltipUtils.GetTextBoundsFromCenterForHeight(TitleTextView, 16, 0, 0);
                    var imageBounds = TooltipUtils.GetViewBounds(AutotekaImageView);
                    var newBounds = new RectangleF(imageBounds.X, titleBounds.Y, titleBounds.Right - imageBounds.X, titleBounds.Height);
                    return TooltipUtils.ApplyPadding(newBounds, new Xamarin.Forms.Thickness(2, 0));
                });

                TooltipUtils.Register("SearchThree", () =>
                {
                    return TooltipUtils.GetTextBoundsFromCenterForHeight(PriceDiffTextView, 12);
                });

                TooltipUtils.Register("SearchFour", () =>
                {
                    // The length of the word "Частник" is passed in as the last argument.
                    return TooltipUtils.GetTextBoundsFromCenterForHeight(LocationTextView, 14, 0, "Частник".Length);
                });
            }

            // Each of these three setters calls NotifyDataSetChanged, so every visible image is
            // rebound after each assignment.
            _imagesAdapter.RippleDrawable = themeDrawables[ThemeRippleDrawable.FilledView].Copy();
            _imagesAdapter.FromResource = viewModel.IsFake;
            _imagesAdapter.ImageUrls = viewModel.ImageUrls;

            // A null or empty URL list shows the placeholder and hides the carousel. A non-empty
            // list does the opposite.
            var isShownImages = viewModel.ImageUrls.IsNotNullOrEmpty();
            PlaceholderView.Visibility = (!isShownImages).ToViewStates();
            _imagesRecyclerView.Visibility = isShownImages.ToViewStates();

            // A recycled holder keeps the scroll of the advert it showed before. Without a saved
            // position it is reset to the first image at offset 0.
            if (viewModel.ImagesScrollPosition is ValueTuple<int, int> (var index, var offset))
                _imagesLayoutManager.ScrollToPositionWithOffset(index, offset);
            else
                _imagesLayoutManager.ScrollToPositionWithOffset(0, 0);

            TitleTextView.Text = JoinInfo(", ", viewModel.Name, viewModel.Year.ToString(), viewModel.MileageStr);
            CommonInfoTextView.Text = JoinInfo(" · ", viewModel.OwnersCountStr, viewModel.Engine, viewModel.VolumeStr + " л", viewModel.Transmission);
            LocationTextView.Text = JoinInfo(" · ", viewModel.SellerTypeStr, viewModel.Settlement, viewModel.LocalTimeStr);

            // A zero difference hides the badge. A positive difference uses secondary text on the
            // page background, and a negative one uses success colors for both text and tint.
            if (viewModel.PriceDiff != 0)
            {
                var priceDiff = viewModel.PriceDiff;
                PriceChangedTextView.Visibility = ViewStates.Visible;
                PriceChangedTextView.Text = priceDiff.ToPrice();
                PriceChangedTextView.SetTextColor((priceDiff > 0
                    ? CoreColors.TextSecondary
                    : CoreColors.TextSuccess).ToPlatform());

                ViewCompat.SetBackgroundTintList(PriceChangedTextView,
                    ColorStateList.ValueOf((priceDiff > 0
                        ? CoreColors.BgBasePage
                        : CoreColors.BgBaseSuccess).ToPlatform()));
            }
            else
            {
                PriceChangedTextView.Visibility = ViewStates.Gone;
            }

            // With None the button is left exactly as it was. Phone shows "Позвонить" in call
            // colors, and every other contact type shows "Написать" in accent colors.
            if (viewModel.ContactType != AdvertContactTypes.None)
            {
                var isCall = viewModel.ContactType == AdvertContactTypes.Phone;

                if (ActionButton is Button actionButton)
                {
                    actionButton.Text = isCall ? "Позвонить" : "Написать";
                    actionButton.SetTextColor((isCall ? CoreColors.ConstantWhite : CoreColors.TextBlue).ToPlatform());
                    ViewCompat.SetBackgroundTintList(actionButton, ColorStateList.ValueOf((isCall ? CoreColors.BgControlSuccess : CoreColors.BgControlAccentSecondary).ToPlatform()));
                }
            }
        }

        public override void ResetData()
        {
            // Unregisters the keys that UpdateData registered for fake items, checked against the
            // current Item before base.ResetData runs.
            if (Item is { IsFake: true })
            {
                TooltipUtils.Unregister("SearchTwo");
                TooltipUtils.Unregister("SearchThree");
                TooltipUtils.Unregister("SearchFour");
            }

            base.ResetData();
        }

        /// <summary>
        /// Sets ContentDescription values that UI automation uses to find the card and its parts.
        /// </summary>
        public override void SetAutomationId(SearchResultItemViewModel item)
        {
            base.SetAutomationId(item);
            ItemView.ContentDescription = "CarAdvertBigViewCell";
            DamagedView.ContentDescription = "DamagedLabel";
            PriceChangedTextView.ContentDescription = "lblPriceChanged";
            _imagesRecyclerView.ContentDescription = "imgRecyclerViewId";
        }

        protected override void UpdateColors(bool isDark)
        {
            base.UpdateColors(isDark);
            // The damaged badge keeps the same accent tint whatever isDark is. Only the colors
            // resolved by CoreColors decide the result.
            ViewCompat.SetBackgroundTintList(DamagedView, ColorStateList.ValueOf(CoreColors.BgBadgeAccent.ToPlatform()));
            _separatorView.SetBackgroundColor(CoreColors.BgBasePage.ToPlatform());
        }

        protected override void UpdateDrawables(Dictionary<ThemeRippleDrawable, Drawable> drawables)
        {
            base.UpdateDrawables(drawables);
            // Each button gets its own copy of the theme ripple drawable.
            FavoritesButton.Background = drawables[ThemeRippleDrawable.CheckBoxButton].Copy();
            ActionButton.Background = drawables[ThemeRippleDrawable.FilledButton].Copy();
        }

        /// <summary>
        /// Feeds the carousel. ItemCount is 0 while ImageUrls is null.
        /// </summary>
        private class ImagesAdapter : RecyclerView.Adapter
        {
            private readonly Action<View> _imageSelectedAction;
            private string[] _imageUrls;
            private bool _fromResource;
            private Drawable _rippleDrawable;

            public ImagesAdapter(Action<View> imageSelectedAction)
            {
                _imageSelectedAction = imageSelectedAction;
            }

            public string[] ImageUrls
            {
                get => _imageUrls;
                // Each setter triggers a full rebind, so a change also reaches images that are
                // already shown.
                set
                {
                    _imageUrls = value;
                    NotifyDataSetChanged();
                }
            }

            public bool FromResource
            {
                get => _fromResource;
                set
                {
                    _fromResource = value;
                    NotifyDataSetChanged();
                }
            }

            public Drawable RippleDrawable
            {
                get => _rippleDrawable;
                set
                {
                    _rippleDrawable = value;
                    NotifyDataSetChanged();
                }
            }

            public override int ItemCount => ImageUrls?.Length ?? 0;

            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            {
                var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.cell_car_advert_image, parent, false);
                return new ImageViewHolder(view);
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                if (!(holder is ImageViewHolder imageHolder))
                    return;

                // RippleDrawable and FromResource must be set before Url, because the Url setter
                // starts the load at once.
                imageHolder.RippleDrawable = RippleDrawable;
                imageHolder.FromResource = FromResource;
                imageHolder.Url = _imageUrls?[position];
                imageHolder.Index = position;

                // Removing the handler before adding it keeps one handler per view across repeated
                // binds. OnViewRecycled removes it again.
                imageHolder.ItemView.Click -= ItemViewClicked;
                imageHolder.ItemView.Click += ItemViewClicked;
            }

            public override void OnViewRecycled(Java.Lang.Object holder)
            {
                if (!(holder is ImageViewHolder imageHolder))
                    return;

                imageHolder.ItemView.Click -= ItemViewClicked;
            }

            private void ItemViewClicked(object sender, EventArgs ev)
            {
                if (!(sender is View view))
                    return;

                // Passes the clicked item view on. The callback from the card resolves the holder
                // and its Index.
                _imageSelectedAction?.Invoke(view);
            }
        }

        /// <summary>
        /// One image cell. Assigning Url applies a fresh ripple foreground and starts the Glide
        /// load.
        /// </summary>
        private class ImageViewHolder : RecyclerView.ViewHolder
        {
            private readonly ImageView _imageView;
            private readonly RequestOptions _glideRequestOptions;
            private string _url;

            public bool FromResource { get; set; }

            public Drawable RippleDrawable { get; set; }

            public string Url
            {
                get => _url;
                set
                {
                    _url = value;

                    // Each load gets its own copy of the ripple as the foreground. A null ripple
                    // clears the foreground.
                    _imageView.Foreground = RippleDrawable?.Copy();

                    var requestManager = Glide.With(_imageView);
                    // With FromResource set, the Url is treated as a drawable resource name,
                    // looked up in the app package and boxed as a Java Integer for Glide.
                    // Otherwise it is loaded as a URL.
                    var requestBuilder = FromResource
                        ? requestManager.Load(Integer.ValueOf(_imageView.Context.Resources.GetIdentifier(_url, "drawable", _imageView.Context.PackageName)))
                        : requestManager.Load(_url);
                    requestBuilder
                        .Apply(_glideRequestOptions)
                        .Into(_imageView);
                }
            }

            public int Index { get; set; }

            public ImageViewHolder(View view)
                : base(view)
            {
                // Shows the advert placeholder image while a load is still in progress.
                _glideRequestOptions = new RequestOptions()
                    .Placeholder(Resource.Drawable.img_advert_placeholder);
                _imageView = view.FindViewById<ImageView>(Resource.Id.imageView);
            }
        }
    }
}
