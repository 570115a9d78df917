/*
 * A page whose toolbar fades in as the root scroll view scrolls, and which reports the first time
 * each of eight content blocks comes into view. The constructor sizes the bottom button background
 * and builds the block list. A binding-context change picks up the advert id. Each scroll event
 * sets the toolbar opacity and title, then sends one clickstream event for each block that has
 * just become visible.
 */
using System;
using Dorvira.Clickstream.Client;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Common.Helpers;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Logger;
using Galralio.Core.ViewModels.PostponedPublication;
using Galralio.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.PostponedPublication
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdvertCarDetailsPage : TransparentToolbarContentPage<AdvertCarDetailsPageViewModel>
    {
        /// <summary>
        /// Scroll distance over which the toolbar goes from transparent to opaque: 450 minus the
        /// tab bar height and the top safe area.
        /// </summary>
        private readonly double D;
        private double _bottomButtonY;
        private ViewBlock[] _blocks;
        private int _advertId;

        public AdvertCarDetailsPage()
        {
            D = 450 - DisplayHelper.DefaultHeightTabBar - DisplayHelper.TopSafeArea;

            InitializeComponent();

            var buttonHeight = BottomButtonsRow.Height.Value + BottomMarginRow.Height.Value + BottomSafeAreaRow.Height.Value;
            
            ActionButtonBackGround.HeightRequest = buttonHeight;
            BindableLayout.SetItemTemplate(CharacteristicsLayout, CreateTitleVisibleValueItemTemplate());

            // Height taken off the viewport so that content behind the bottom buttons does not
            // count as seen. It is 16 less than the full button area.
            _bottomButtonY = buttonHeight - 16;

            _blocks = new []
            {
                new ViewBlock(AdvertDetailsLayout, "advert_details"),
                new ViewBlock(CharacteristicsLayout, "characteristics"),
                new ViewBlock(AutotekaLayout, "precheck_autoteka"),
                new ViewBlock(SellerCommentLayout, "seller_comment"),
                new ViewBlock(SimilarAdsLayout, "similar_ads"),
                new ViewBlock(PriceHistoryLayout, "price_history"),
                new ViewBlock(DuplicatesLayout, "duplicates"),
                new ViewBlock(ClassifiedTagsLayout, "classified_tags")
            };
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // With no view model the id falls back to int.MinValue, and later events carry that
            // value.
            _advertId = ViewModel?.CarId ?? int.MinValue;
        }
        
        private void OnRootScrollViewScrolled(object sender, ScrolledEventArgs e)
        {
            double fadeOpacity = 0;

            // Negative ScrollY (overscroll) leaves opacity at 0. For example, if D is 300, a
            // ScrollY of 150 gives 0.5.
            if (e.ScrollY >= 0)
            {
                fadeOpacity = e.ScrollY / D;
            }

            FadingToolbar.BackgroundOpacity = Math.Min(fadeOpacity, 1);

            // The title appears only once the toolbar is fully opaque.
            var visible = fadeOpacity >= 1;
            FadingToolbar.TitleVisible = visible;
            
            // Добавляем аналитику по просмотру блоков
            SendScrollAnalytics(sender as ScrollView, e);
        }

        /// <summary>
        /// Вчисляет видимы ли блоки во viewPage
        /// </summary>
        private void SendScrollAnalytics(ScrollView scroll, ScrolledEventArgs e)
        {
            // A block counts as visible when its bottom edge lies in (start, end]. A tall block
            // counts only once its bottom edge is reached.
            bool ViewIsVisible(double start, double end, VisualElement view) => view.Y + view.Height > start && view.Y + view.Height <= end;
            
            try
            {
                var viewPageStart = e.ScrollY;
                var viewPageEnd = e.ScrollY + (scroll.Height - _bottomButtonY);

                foreach (var block in _blocks)
                {
                    // A block is skipped if it was already reported, is hidden, or is outside the
                    // window, so it is sent at most once per page instance.
                    if (block.IsViewed || !block.Id.IsVisible || !ViewIsVisible(viewPageStart, viewPageEnd, block.Id))
                    {
                        continue;
                    }
                
                    block.IsViewed = true;
                    
                    // Отправляем аналитику
                    ClickstreamProvider.Instance.Send(new LorvitraAutoPageShowBlockV1(_advertId, block.Name));
                }
            }
            catch (Exception e1)
            {
                // Errors are logged and not rethrown, so scrolling is never interrupted by
                // analytics.
                this.Logger()?.Error(e1, nameof(SendScrollAnalytics));
            }
        }
    }
}
