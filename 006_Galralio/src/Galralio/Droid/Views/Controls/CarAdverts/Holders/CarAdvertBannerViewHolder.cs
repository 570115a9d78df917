/*
 * Shows a BannerItemViewModel in a BannerView, with padding and colours that depend on IsBigCar.
 * ResetData clears the banner when the adapter recycles the holder.
 */
using System;
using Galralio.Core.Common;
using Galralio.Core.ViewModels.Search.Items;
using Galralio.Core.ViewModels.Story.Items;
using Galralio.Droid.Extensions;
using AView = Android.Views.View;

namespace Galralio.Droid.Views.Controls.CarAdverts.Holders
{
    public class CarAdvertBannerViewHolder : BaseViewHolder
    {
        private const double MarginLeftRight = 12;
        private const double MarginTopBottom = 4.5;

        private BannerView BannerView { get; }

        public CarAdvertBannerViewHolder(BannerView view)
            : base(view)
        {
            BannerView = view;
        }

        /// <summary>
        /// Any item other than a banner is rejected with NotSupportedException.
        /// </summary>
        public override void UpdateData(ISearchResultItemViewModel item)
        {
            if (item is not BannerItemViewModel bannerViewModel)
                throw new NotSupportedException("CarAdvertBannerViewHolder.UpdateData supported only BannerItemViewModel item!");
            if (BannerView != null)
            {
                // The sides get 12 and the bottom gets 4.5, while the top is 0 next to big cards
                // and 4.5 otherwise.
                BannerView.Padding = new(MarginLeftRight,
                    bannerViewModel.IsBigCar ? 0 : MarginTopBottom,
                    MarginLeftRight,
                    MarginTopBottom);
            }
            BannerView?.UpdateData(bannerViewModel);
            // The banner and background colours are swapped between the two modes, so the banner
            // stands out against the page either way.
            BannerView?.SetBannerColor(bannerViewModel.IsBigCar
                ? CoreColors.BgBaseDefault.ToPlatform()
                : CoreColors.BgBasePage.ToPlatform());
            BannerView?.SetBackgroundColor(bannerViewModel.IsBigCar
                ? CoreColors.BgBasePage.ToPlatform()
                : CoreColors.BgBaseDefault.ToPlatform());
        }

        public override void ResetData()
        {
            BannerView?.Clear();
        }
    }
}
