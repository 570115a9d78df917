/*
 * Abstract base for the newer advert cells. It looks up the views these layouts share, wires the
 * favourites checkbox and the contact action button, and binds the common fields. UpdateData
 * writes values taken directly from a SearchResultItemViewModel: price, price diff, damaged badge,
 * pre-publication badge and action-button visibility. UpdateView writes state the item may change
 * later: highlight colour, favourite check and the AutotekaImageView status icon. Subclasses call
 * base first and then bind their own views, and checkbox and button events are forwarded to the
 * item's Invoke methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.View;
using AndroidX.Core.Widget;
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.ViewModels.Search.Items;
using Galralio.Droid.Extensions;

namespace Galralio.Droid.Views.Controls.CarAdverts.Holders
{
    public abstract class CarAdvertNewViewHolder : CarAdvertBaseViewHolder
    {
        protected AppCompatCheckBox FavoritesButton { get; }
        protected View ActionButton { get; }
        protected TextView BeforePublishingTextView { get; }
        protected ImageView AutotekaImageView { get; }
        protected View DamagedView { get; }
        protected TextView TitleTextView { get; }
        protected TextView CommonInfoTextView { get; }
        protected TextView PriceTextView { get; }
        protected TextView PriceDiffTextView { get; }
        protected TextView LocationTextView { get; }
        protected View SelectableView { get; }

        /// <summary>
        /// The two handlers attached here are removed again in Dispose.
        /// </summary>
        public CarAdvertNewViewHolder(View view) : base(view)
        {
            TitleTextView = view.FindViewById<TextView>(Resource.Id.titleTextView);
            PriceTextView = view.FindViewById<TextView>(Resource.Id.priceTextView);
            PriceDiffTextView = view.FindViewById<TextView>(Resource.Id.priceDiffTextView);
            AutotekaImageView = view.FindViewById<ImageView>(Resource.Id.autotekaImageView);
            FavoritesButton = view.FindViewById<AppCompatCheckBox>(Resource.Id.favoriteCheckBox);
            ActionButton = view.FindViewById<View>(Resource.Id.actionButton);
            DamagedView = view.FindViewById<View>(Resource.Id.damagedView);
            CommonInfoTextView = view.FindViewById<TextView>(Resource.Id.commonInfoTextView);
            LocationTextView = view.FindViewById<TextView>(Resource.Id.locationTextView);
            BeforePublishingTextView = view.FindViewById<TextView>(Resource.Id.beforePublishingTextView);
            SelectableView = view.FindViewById<View>(Resource.Id.selectableView);

            BeforePublishingTextView.Text = "До публикации";
            BeforePublishingTextView.SetTextColor(CoreColors.ConstantWhite.ToPlatform());

            FavoritesButton.CheckedChange += FavoritesChecked;
            ActionButton.Click += CommunicationActionClicked;
        }

        public override void UpdateData(ISearchResultItemViewModel item)
        {
            if (!(item is SearchResultItemViewModel ssrvm))
            {
                throw new NotSupportedException("CarAdvertBaseViewHolder.UpdateData supported only SearchResultItemViewModel item!");
            }

            base.UpdateData(ssrvm);

            PriceTextView.Text = ssrvm.PriceStr;
            PriceDiffTextView.Text = ssrvm.DiffString;
            // GetDiffColor is given three theme colours and picks one for the diff text. The first
            // and last of them here are both TextSecondary.
            var priceDiffColor = ssrvm.GetDiffColor(CoreColors.TextSecondary, CoreColors.TextSuccess, CoreColors.TextSecondary);
            PriceDiffTextView.SetTextColor(priceDiffColor.ToPlatform());
            DamagedView.Visibility = ssrvm.IsBroked.ToViewStates();

            // The pre-publication badge shows when timeService.CheckTimeIsOverOnServer returns
            // true for DelayUntil.
            BeforePublishingTextView.Visibility = timeService.CheckTimeIsOverOnServer(ssrvm.DelayUntil).ToViewStates();
            // The call or chat button appears only when the advert has a contact type and is not
            // blocked.
            ActionButton.Visibility = (ssrvm.ContactType != AdvertContactTypes.None && !ssrvm.IsBlocked).ToViewStates();
        }

        public override void UpdateView()
        {
            base.UpdateView();

            var advert = Item;

            // With no item bound, the call stack is logged and every view is left as it was.
            if (advert == null)
            {
                _logger.Error("Item should not be null here\n\r" + new System.Diagnostics.StackTrace());
                return;
            }

            // Adverts that are not highlighted show the title and price in the secondary colour.
            var textColor = (advert.IsNotHighlighted
                ? CoreColors.TextSecondary
                : CoreColors.TextPrimary).ToPlatform();

            TitleTextView.SetTextColor(textColor);
            PriceTextView.SetTextColor(textColor);

            // Setting Checked here can raise CheckedChange. FavoritesChecked compares the new
            // state with FavoriteType and does nothing when they agree, so binding never toggles a
            // favourite.
            FavoritesButton.Checked = advert.FavoriteType != FavoriteType.None;

            // A null AutotekaColorState hides the icon.
            if (advert.AutotekaColorState is { } autotekaColorState)
            {
                ColorStateList autotekaTint = null;
                int autotekaResource;

                switch (autotekaColorState)
                {
                    case AutotekaCheckStatus.Red:
                        autotekaTint = ColorStateList.ValueOf(CoreColors.TextDanger.ToPlatform());
                        autotekaResource = Resource.Drawable.ic_autoteka;
                        break;
                    case AutotekaCheckStatus.Orange:
                        autotekaTint = ColorStateList.ValueOf(CoreColors.TextWarning.ToPlatform());
                        autotekaResource = Resource.Drawable.ic_autoteka;
                        break;
                    case AutotekaCheckStatus.Grey:
                        autotekaTint = ColorStateList.ValueOf(CoreColors.TextDisabled.ToPlatform());
                        autotekaResource = Resource.Drawable.ic_autoteka;
                        break;
                    case AutotekaCheckStatus.Green:
                        autotekaTint = ColorStateList.ValueOf(CoreColors.TextSuccess.ToPlatform());
                        autotekaResource = Resource.Drawable.ic_autoteka;
                        break;
                    case AutotekaCheckStatus.NoPhone:
                        autotekaTint = ColorStateList.ValueOf(CoreColors.TextPrimary.ToPlatform());
                        autotekaResource = Resource.Drawable.ic_autoteka_nophone;
                        break;
                    // NoVinVin leaves autotekaTint null, so the icon is drawn in its own colours.
                    case AutotekaCheckStatus.NoVinVin:
                        autotekaResource = Resource.Drawable.ic_autoteka_novinvin;
                        break;
                    // Statuses not listed give -1, which hides the icon below.
                    default:
                        autotekaResource = -1;
                        break;
                }

                if (autotekaResource < 0)
                {
                    AutotekaImageView.Visibility = ViewStates.Gone;
                    return;
                }

                AutotekaImageView.Visibility = ViewStates.Visible;
                AutotekaImageView.SetImageResource(autotekaResource);
                ImageViewCompat.SetImageTintList(AutotekaImageView, autotekaTint);
            }
            else
            {
                AutotekaImageView.Visibility = ViewStates.Gone;
            }
        }

        public override void SetAutomationId(SearchResultItemViewModel item)
        {
            base.SetAutomationId(item);

            AutotekaImageView.ContentDescription = "AutotekaColorImageView";
            TitleTextView.ContentDescription = "TitleLabel";
            CommonInfoTextView.ContentDescription = "CommonInfoLabel";
            PriceTextView.ContentDescription = "PriceLabel";
            PriceDiffTextView.ContentDescription = "PriceDiffLabel";
            LocationTextView.ContentDescription = "LocationLabel";
            BeforePublishingTextView.ContentDescription = "BeforePublishingLabel";
            BeforePublishingTextView.ContentDescription = "BeforePublishingLabel";
            FavoritesButton.ContentDescription = "btnFavorite";

            // Only Phone and DorviraChat set a description. Other contact types leave
            // ActionButton's current description unchanged.
            switch (item.ContactType)
            {
                case AdvertContactTypes.Phone:
                    ActionButton.ContentDescription = "btnCall";
                    break;
                case AdvertContactTypes.DorviraChat:
                    ActionButton.ContentDescription = "btnChat";
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                FavoritesButton.CheckedChange -= FavoritesChecked;
                ActionButton.Click -= CommunicationActionClicked;
            }
        }

        protected override void UpdateColors(bool isDark)
        {
            base.UpdateColors(isDark);

            CommonInfoTextView.SetTextColor(CoreColors.TextSecondary.ToPlatform());
            LocationTextView.SetTextColor(CoreColors.TextSecondary.ToPlatform());

            // States are matched in order, so checked gets TextDanger. The empty state set matches
            // anything else, so it must stay last; it gives TextTertiary.
            CompoundButtonCompat.SetButtonTintList(FavoritesButton, new ColorStateList(new[]
            {
                new int[] { Android.Resource.Attribute.StateChecked },
                Array.Empty<int>()
            }, new[]
            {
                CoreColors.TextDanger.ToArgb(),
                CoreColors.TextTertiary.ToArgb()
            }));

            ViewCompat.SetBackgroundTintList(BeforePublishingTextView,
                ColorStateList.ValueOf(CoreColors.BgBadgeAdp.ToPlatform()));
        }

        protected override void UpdateDrawables(Dictionary<ThemeRippleDrawable, Drawable> drawables)
        {
            base.UpdateDrawables(drawables);

            // SelectableView takes the FilledView ripple; a missing key in the dictionary throws
            // KeyNotFoundException.
            SelectableView.Background = drawables[ThemeRippleDrawable.FilledView].Copy();
        }

        /// <summary>
        /// Calls InvokeChangeFavorites only when the new check state differs from whether the item
        /// is already a favourite. A tap therefore toggles the favourite, while programmatic
        /// binding does not.
        /// </summary>
        protected virtual void FavoritesChecked(object sender, CompoundButton.CheckedChangeEventArgs ev)
        {
            if (Item == null)
            {
                return;
            }

            var oldValue = Item.FavoriteType != FavoriteType.None;
            var newValue = ev.IsChecked;

            if (oldValue != newValue)
            {
                Item.InvokeChangeFavorites();
            }
        }

        /// <summary>
        /// Does nothing when no item is bound.
        /// </summary>
        protected virtual void CommunicationActionClicked(object sender, EventArgs ev)
        {
            Item?.InvokeCommunicationAction();
        }

        /// <summary>
        /// Joins only non-null, non-empty parts, so (" · ", "a", null, "", "b") gives "a · b". If
        /// every part is empty, the result is an empty string.
        /// </summary>
        protected static string JoinInfo(string separator, params string[] value)
        {
            return string.Join(separator, value.Where(s => !string.IsNullOrEmpty(s)));
        }
    }
}
